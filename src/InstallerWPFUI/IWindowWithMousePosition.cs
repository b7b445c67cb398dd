namespace InstallerWPFUI
{
    /// <summary>
    /// Implemented by windows whose pages are moved by animation, exposing the current mouse point.
    /// </summary>
    public interface IWindowWithMousePosition
    {
        /// <summary>
        /// This property is neccessary to detect a moving of a form.
        /// Because animations is used to move pages of a wizzard
        /// </summary>
        System.Windows.Point MousePosition { get;}
    }
}
