/*
 * Connects an installer core to a WPF window. Show stores the core, builds a main window with one
 * login page, a popup processor and an application controller, shows the window and returns its
 * native handle. Later calls from the core (progress, login result, errors, banner, finish) are
 * forwarded to the controller through invoker. Before the window is shown, invoker runs actions
 * inline; afterwards it runs them synchronously on the window's dispatcher. applicationController
 * is unset until ShowNew assigns it, so Show must be called before any forwarding method.
 * Subclasses can replace ShowNew or CreateApplicationController.
 */
using InstallerUIEngine;
using System.Windows;
using System.Windows.Interop;
using System;
using System.Drawing;

namespace InstallerWPFUI
{
    public class TransferToUI : ITransferToUI
    {
        /// <summary>
        /// The default runs the action directly on the calling thread; ShowNew replaces it once the
        /// window exists.
        /// </summary>
        Action<Action> invoker = (a) => a();
        private ITransferToCore transferToCore;
        protected IApplicationController applicationController;        

        public void SetProgressInstall(int value, int maxValue)
        {
            SetProgress(ProgressAction.Install, value, maxValue);
        }

        public void SetProgressDownload(int value, int maxValue)
        {
            SetProgress(ProgressAction.Download, value, maxValue);
        }

        public void SetProgress(ProgressAction action, int value, int maxValue)
        {
            invoker(() =>
            {
                applicationController.SetProgress(action, value, maxValue);
            });
        }

        public IntPtr Show(ITransferToCore transferToCore)
        {            
            this.transferToCore = transferToCore;
            
            try
            {
                return ShowNew(transferToCore);
            }
            catch (Exception ex)
            {
                transferToCore.LogError(ex.ToString());
                // Rethrows with the original stack after the core has logged the error.
                throw;
            }
        }

        protected virtual IntPtr ShowNew(ITransferToCore transferToCore)
        {
            var passwordProviderForm = new PageLogin();
            var viewModelPage = new ViewModelPage(() =>
            {
                return passwordProviderForm;
            }, typeof(PageLoginViewModel));
            var pagesProvider = new PagesProvider(new ViewModelPage[] { viewModelPage });

            var mainWindow = new MainWindow(pagesProvider);

            // The title style is looked up under "mainTitle" in the window's first merged resource
            // dictionary.
            var popupProcessor = new PopupProcessor(mainWindow, false, (Style)mainWindow.Resources.MergedDictionaries[0]["mainTitle"]);

            
            var controller = CreateApplicationController(transferToCore, passwordProviderForm, popupProcessor);

            // Stored before the window is shown, so forwarded calls reaching the controller after
            // this point find it set.
            this.applicationController = controller;
            mainWindow.DataContext = controller.MainWindowViewModel;

            // When the controller closes, the core is told to finish.
            controller.OnClose += (s, e) =>
                   {
                       transferToCore.Finish();
                   };

            mainWindow.Dispatcher.UnhandledException += (s, e) =>
            {                                
                transferToCore.LogError(e.Exception.ToString());                
                MessageBox.Show(e.Exception.ToString(), "Error");
                // Marking the exception handled keeps the dispatcher and window running after the
                // error is logged and shown.
                e.Handled = true;                
            };

            mainWindow.Show();
            // Dispatcher.Invoke blocks the calling thread until the action has run on the UI
            // thread, so callers see the controller update complete on return.
            this.invoker = (a) =>
            {
                mainWindow.Dispatcher.Invoke(a);
            };

            // The window has already been shown, so its native handle exists by this point.
            return new WindowInteropHelper(mainWindow).Handle;
        }

        protected virtual ApplicationController CreateApplicationController(ITransferToCore transferToCore, PageLogin passwordProvider, PopupProcessor popupProcessor)
        {
            return new ApplicationController(transferToCore, popupProcessor, passwordProvider);
        }

        public void Finish()
        {
            invoker(() =>
            {
                applicationController.Finish();
            });            
        }

        public void ValidateLoginResult(LoginResult result)
        {
            invoker(() =>
            {
                applicationController.ValidateLoginResult(result);
            });
        }

        public void ValidateBeforeInstallFinish()
        {
            invoker(() =>
            {
                applicationController.ValidateBeforeInstallFinish();
            });
        }

        public void RiseCriticalError(string text, string url, bool canContinue)
        {
            invoker(() =>
            {
                applicationController.ShowWarningMessage(text, url, canContinue, true);
            });
        }

        public void RiseProcessError(ProcessErrorType error)
        {
            invoker(() =>
            {
                applicationController.RiseProcessError(error);
            });
        }

        public void SetBanner(byte[] banner)
        {   
            // The bytes are decoded and copied into a new Bitmap on the calling thread, and the
            // intermediate Image is disposed. Only the copy is passed to the controller on the UI
            // thread.
            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
            Image img = (Image)converter.ConvertFrom(banner);
            Bitmap bitmap = new Bitmap(img);
            img.Dispose();
            invoker(() =>
            {
                applicationController.SetProcessBanner(bitmap);
            });
        }
    }
}
