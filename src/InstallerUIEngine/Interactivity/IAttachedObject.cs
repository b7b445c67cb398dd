using System.Windows;

namespace InstallerUIEngine.Interactivity
{
    /// <summary>
    /// Behavior contract: one AssociatedObject at a time, set by Attach and released by Detach.
    /// </summary>
    public interface IAttachedObject
    {
        /// <summary>
        /// Gets the DependencyObject to which the behavior is attached.
        /// </summary>
        DependencyObject AssociatedObject { get; }

        /// <summary>
        /// Attaches to the specified object.
        /// </summary>
        void Attach(DependencyObject dependencyObject);

        /// <summary>
        /// Detaches this instance from its associated object.
        /// </summary>
        void Detach();
    }
}
