/*
 * Maps view model types to the page controls that display them. The constructor registers
 * caller-supplied pages first and then the built-in ones, skipping any built-in whose view model
 * type is already covered, so callers can replace a default page. GetPage picks the first
 * registration matching the view model and creates the control once per concrete view model type.
 * It caches that control and rebinds its DataContext on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Controls;

namespace InstallerWPFUI {
    public class PagesProvider : IPagesProvider {
        List<ViewModelPage> viewModelPages = new List<ViewModelPage>();
        List<ViewModelPage> pagesCache = new List<ViewModelPage>();

        public PagesProvider(params ViewModelPage[] predefinedPages) {
            viewModelPages.AddRange(predefinedPages);
            AddPage(() => new PageActiveProcesses(), typeof(PageActiveProcessesViewModel));
            AddPage(() => new PageStartInstall(), typeof(PageStartInstallViewModelBase));
            AddPage(() => new PageLogin(), typeof(PageLoginViewModel));
            AddPage(() => new PageChooseProductsCards(), typeof(ChooseProductsCardsViewModel));
            AddPage(() => new PageChooseProductsList(), typeof(ChooseProductsListViewModel));
            AddPage(() => new PageDestination(), typeof(PageDestinationViewModel));
            AddPage(() => new PageEula(), typeof(PageEulaViewModel));
            AddPage(() => new PageCustomerExperience(), typeof(PageCustomerExperienceViewModel));
            AddPage(() => new PageProcess(), typeof(PageProcessViewModel));
            AddPage(() => new PageComplete(), typeof(PageCompleteViewModel));
            AddPage(() => new PageModify(), typeof(PageModifyViewModel));
            AddPage(() => new PageDownloadError(), typeof(PageDownloadErrorViewModel));
            AddPage(() => new PageIncompatibleVisualStudio(), typeof(PageIncompatibleVisualStudioViewModel));
            AddPage(() => new PageMessage(), typeof(PageMessageViewModel));
            AddPage(() => new PageQuestion(), typeof(PageQuestionViewModel));
            AddPage(() => new PageRegisterManually(), typeof(PageRegisterManuallyViewModel));
        }
        void AddPage(CreatePageControl createPage, Type type) {
            // A registration for a base type also covers derived types, so a predefined entry for
            // a base view model blocks every built-in page for its subclasses.
            if(!viewModelPages.Any(vmp => vmp.ViewModelType.IsAssignableFrom(type))) {
                viewModelPages.Add(new ViewModelPage(createPage, type));
            }
        }
        public Control GetPage(object viewModel) {
            // Cached entries hold one control instance, so repeated requests for a view model type
            // reuse it and only swap the DataContext.
            var storedPage = pagesCache.Find(vmp => vmp.ViewModelType.IsAssignableFrom(viewModel.GetType()));
            Control page;
            if(storedPage != null) {
                page = storedPage.Page;
            } else {
                var createPage = viewModelPages.Find(vmp => vmp.ViewModelType.IsAssignableFrom(viewModel.GetType()));
                page = createPage.Page;
                pagesCache.Add(new ViewModelPage(() => page, viewModel.GetType()));
            }
            page.DataContext = viewModel;
            return page;
        }

    }
    public class ViewModelPage {
        CreatePageControl createPage;
        public ViewModelPage(CreatePageControl createPage, Type viewModelType) {
            this.createPage = createPage;
            this.ViewModelType = viewModelType;
        }
        /// <summary>
        /// Calls the factory on each read. Registered entries therefore build a new control every
        /// time, while cache entries return the stored one.
        /// </summary>
        public Control Page {
            get { return createPage(); }
        }
        public Type ViewModelType { get; private set; }
    }
}
