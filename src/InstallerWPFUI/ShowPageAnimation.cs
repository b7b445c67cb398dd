/*
 * Four page transition animations; Left is zero, so the default is not None.
 */
namespace InstallerWPFUI
{
    public enum ShowPageAnimation 
    { 
        Left, 
        Right, 
        None,
        From3DTo2D
    }
}
