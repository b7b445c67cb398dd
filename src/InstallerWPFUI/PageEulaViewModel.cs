/*
 * Shows one or more license agreements with a single selection. Each component gets a wrapper, and
 * the first one is selected at start. Selecting any wrapper sets SelectedEula, which clears
 * IsSelected on the others, and updateSelectedEula stops that write-back from re-entering.
 * AcceptCommand raises OnAccept, and CanAccept allows it unless overridden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace InstallerWPFUI {
    public class PageEulaViewModel : ObservableObject {
        public event EventHandler OnAccept;

        public RelayCommand AcceptCommand { get { return new RelayCommand(AcceptExecute, CanAccept); } }

        protected virtual void AcceptExecute(object obj) {
            if (OnAccept != null)
                OnAccept(this, null);
        }

        public PageEulaViewModel(List<EulaComponent> eulas) {
            Eulas = new List<EulaComponentViewModel>();
            eulas.ForEach(e => Eulas.Add(new EulaComponentViewModel(e)));
            // An empty list throws here, because index 0 must exist.
            Eulas[0].IsSelected = true;
            Eulas.ForEach(e => e.PropertyChanged += (s, arg) => {
                if (!updateSelectedEula && arg.PropertyName == "IsSelected") {
                    SelectedEula = ((EulaComponentViewModel)s).EulaComponent;
                }
            });
        }

        public virtual bool CanAccept(object param) {
            return true;
        }
        public bool IsSingleEula {
            get { return Eulas.Count == 1; }
        }

        public List<EulaComponentViewModel> Eulas { get; private set; }

        bool updateSelectedEula = false;
        public EulaComponent SelectedEula {
            // First throws when no wrapper is selected, for example after setting a component that
            // matches none.
            get { return Eulas.First(e => e.IsSelected).EulaComponent; }
            set {
                if (updateSelectedEula)
                    return;
                updateSelectedEula = true;
                Eulas.ForEach(e => e.IsSelected = e.EulaComponent == value);
                OnPropertyChanged("SelectedEula");
                updateSelectedEula = false;
            }
        }
    }
}
