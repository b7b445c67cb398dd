/*
 * Builds destination-page view models and connects their browse request to a folder picker. The
 * picker opens at the current path, and only an OK result writes the chosen folder back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace InstallerWPFUI {
    public class PageDestinationViewModelController {
        public PageDestinationViewModel GetViewModel(List<EulaComponent> eulas, string destinationPath) {
            var destModel = new PageDestinationViewModel(eulas, destinationPath);
            destModel.OnBrowse += DestinationViewModel_OnBrowse;
            return destModel;
        }

        void DestinationViewModel_OnBrowse(object sender, EventArgs e) {
            PageDestinationViewModel viewModel = sender as PageDestinationViewModel;
            using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
                fbd.SelectedPath = viewModel.DestinationPath;
                if (fbd.ShowDialog() == DialogResult.OK)
                    viewModel.DestinationPath = fbd.SelectedPath;
            }
        }
    }
}
