/*
 * Declares the contracts a page can implement: one so the host can prepare it just before display,
 * one so the host can choose its close-button style, plus a callback signature for showing a page.
 */
using System.Windows.Controls;

namespace InstallerUIEngine {
    public interface IPageWithInitBeforeShow {
        void InitBeforeShow();
    }
    public enum CloseButtonStyle { Silver, White, Disabled, Enabled }
    public interface IPageWithCustomCloseButton {
        CloseButtonStyle GetCloseButtonStyle();
    }
    public delegate void ShowPageEventHandler(object sender, UserControl page);
}
