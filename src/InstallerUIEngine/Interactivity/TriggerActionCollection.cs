/*
 * Keeps a set of trigger actions attached to whatever object the collection itself is attached to.
 * Attaching or detaching the collection cascades to every contained action. Adding an item
 * attaches it at once if an associated object already exists, and removing it detaches it. The
 * IsHosted flag is set on add and cleared on remove.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace InstallerUIEngine.Interactivity {
    /// <summary>
    /// Represents a collection of <see cref="TriggerAction">TriggerActions</see>.
    /// </summary>
    public class TriggerActionCollection : AttachableCollection<TriggerAction> {

        internal TriggerActionCollection() { }

        /// <summary>
        /// Called when the collection is attached.
        /// </summary>
        protected override void OnAttached() {
            foreach (TriggerAction triggerAction in this)
                triggerAction.Attach(AssociatedObject);
        }

        /// <summary>
        /// Called when the collection is detaching.
        /// </summary>
        protected override void OnDetaching() {
            foreach (TriggerAction triggerAction in this)
                triggerAction.Detach();
        }

        internal override void ItemAdded(TriggerAction item) {
            // An action already flagged as hosted makes the add throw, so one action instance
            // cannot be added twice while hosted.
            if (item.IsHosted) {
                throw new InvalidOperationException(ExceptionStringTable.CannotHostTriggerActionMultipleTimesExceptionMessage);
            }
            if (AssociatedObject != null) {
                item.Attach(AssociatedObject);
            }
            item.IsHosted = true;
        }

        internal override void ItemRemoved(TriggerAction item) {
            if (((IAttachedObject)item).AssociatedObject != null) {
                item.Detach();
            }
            item.IsHosted = false;
        }

        protected override System.Windows.Freezable CreateInstanceCore() {
            return new TriggerActionCollection();
        }
    }
}
