using System.Windows;
namespace InstallerUIEngine.Interactivity {
    /// <summary>
    /// Represents a collection of Triggers.
    /// </summary>
    public sealed class TriggerCollection : AttachableCollection<TriggerBase> {
        /// <summary>
        /// Initializes a new instance of TriggerCollection.
        /// </summary>
        internal TriggerCollection() {
        }

        /// <summary>
        /// Called when the collection is attached.
        /// </summary>
        protected override void OnAttached() {
            foreach (TriggerBase triggerBase in this)
                triggerBase.Attach(AssociatedObject);
        }

        /// <summary>
        /// Called when the collection is detaching.
        /// </summary>
        protected override void OnDetaching() {
            foreach (TriggerBase triggerBase in this)
                triggerBase.Detach();
        }

        /// <summary>
        /// Items added before the collection is attached are attached later by OnAttached, so only
        /// attach here when an owner exists.
        /// </summary>
        internal override void ItemAdded(TriggerBase item) {
            if (AssociatedObject != null)
                item.Attach(AssociatedObject);
        }

        /// <summary>
        /// Items still unattached are skipped, so removing them never calls Detach on an item with
        /// no owner.
        /// </summary>
        internal override void ItemRemoved(TriggerBase item) {
            if (((IAttachedObject)item).AssociatedObject != null)
                item.Detach();
        }

        /// <summary>
        /// Needed so Freezable clones stay TriggerCollection instances.
        /// </summary>
        protected override System.Windows.Freezable CreateInstanceCore() {
            return new TriggerCollection();
        }
    }
}
