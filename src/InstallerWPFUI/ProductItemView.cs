/*
 * Item models for product selection lists and cards. Only IsChecked raises change notification;
 * the other flags are plain properties, and IsEnabled and IsCanModify default to true.
 * ProductItemView adds card details, parent and child links, and mouse enter and leave commands
 * that forward their parameter as the event sender.
 */
using System;
using System.Collections.Generic;

namespace InstallerWPFUI {
    public class ItemEmpty : ObservableObject {
    }
    public abstract class ProductItemViewBase : ItemEmpty {
        public ProductItemViewBase(string name, string caption) {
            this.Name = name;
            this.Caption = caption;
            IsEnabled = true;
            IsCanModify = true;
        }
        public string Name { get; private set; }
        public string Caption { get; private set; }
        /// <summary>
        /// Public backing field; writing it directly bypasses the IsChecked change notification.
        /// </summary>
        public bool isChecked;
        public bool IsChecked {
            get { return isChecked; }
            set {
                isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public bool IsInstalled { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsCanModify { get; set; }

        public TextWithLinksViewModel Tooltip { get; protected set; }
    }
    public class ProductItemView : ProductItemViewBase {
        public event EventHandler OnCardMouseEnter;
        public event EventHandler OnCardMouseLeave;
        public RelayCommand MouseEnterCommand {
            get { return new RelayCommand(MouseEnterExecute); }
        }

        public RelayCommand MouseLeaveCommand {
            get { return new RelayCommand(MouseLeaveExecute); }
        }

        /// <summary>
        /// Handlers receive the command parameter as the sender and null event arguments.
        /// </summary>
        void MouseEnterExecute(object obj) {
            if(OnCardMouseEnter != null)
                OnCardMouseEnter(obj, null);
        }
        void MouseLeaveExecute(object obj) {
            if(OnCardMouseLeave != null)
                OnCardMouseLeave(obj, null);
        }

        /// <summary>
        /// Childs and Parents start as empty lists, so items can be added without null checks.
        /// </summary>
        public ProductItemView(string name, string caption) : base(name, caption) {
            Childs = new List<ProductItemView>();
            Parents = new List<ProductItemView>();
        }
        public string Description { get; set; }
        public string DisabledMessage { get; set; }
        public bool IsTrial { get; set; }
        public bool IsShowTrial { get; set; }
        public int SortIndex { get; set; }
        public List<ProductItemView> Childs { get; set; }
        public List<ProductItemView> Parents { get; set; }
        public string ImageName { get; set; }
        public string[] Includes { get; internal set; }

    }
}
