using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace InstallerWPFUI {
    public partial class PageChooseProductsList : UserControl {

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler must marshal
        /// back to the UI thread before touching the popup.
        /// </summary>
        System.Timers.Timer closePopupTimer = new System.Timers.Timer();

        public PageChooseProductsList() {
            InitializeComponent();
            closePopupTimer.Interval = 500;
            closePopupTimer.Elapsed += ClosePopupTimer_Elapsed;
        }
        void ClosePopupTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            // Stop runs inside the dispatched call so the timer and IsOpen change together on the
            // UI thread; a close queued before a MouseEnter stopped the timer is dropped, so that
            // MouseEnter cannot be undone by a stale close.
            Dispatcher.Invoke(new Action(() => {
                if (!closePopupTimer.Enabled)
                    return;
                closePopupTimer.Stop();
                tooltip.IsOpen = false;
            }));
        }
        /// <summary>
        /// Shared by the item text blocks and the popup itself, so moving from an item onto the
        /// popup gives 500 ms to reach it before it closes.
        /// </summary>
        private void bttnTarget_MouseLeave(object sender, MouseEventArgs e) {
            closePopupTimer.Start();
        }

        private void bttnTarget_MouseEnter(object sender, MouseEventArgs e) {
            FrameworkElement tbItem = (FrameworkElement)sender;
            // Assumes every item's DataContext is an ItemPositioned whose Item casts to
            // ProductItemViewBase; an ItemEmpty filler in the list would throw here.
            var itemPos = (ItemPositioned)tbItem.DataContext;
            ItemEmpty item = itemPos.Item;
            tooltip.DataContext = ((ProductItemViewBase)item).Tooltip;
            closePopupTimer.Stop();
            tooltip.IsOpen = true;
        }
        /// <summary>
        /// Entering the popup cancels the pending close started by leaving the item.
        /// </summary>
        private void toolTip_MouseEnter(object sender, MouseEventArgs e) {
            closePopupTimer.Stop();
        }
    }
}
