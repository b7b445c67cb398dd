/*
 * Lists three install modes: register only, trial and register, or fragment.
 */
namespace InstallerWPFUI {
    public enum InstallationState {
        RegisterOnly,
        TrialAndRegister,
        Fragment,
    }
}
