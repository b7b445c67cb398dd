/*
 * Unit tests for the wizard's rules, run without showing the wizard. They cover checkbox rules in
 * the product list, product presentation by version and config, login and registration page
 * states, complete page titles and buttons, link splitting, command repeat dropping, page history
 * in the main window controller, and which licences and advanced options the products collector
 * builds from the core. xUnit creates a new instance of each test class for every test, so fields
 * such as viewModel, controller and core start fresh and no test sees another's changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using InstallerCore;
using InstallerWPFUI;
using Xunit;
using Resources = InstallerUIEngine.Properties.Resources;

namespace InstallerUITests
{
    /// <summary>
    /// The list has three products. "Suite" is registered and names "Child" as its child. "Trial"
    /// and "Child" are unregistered.
    /// </summary>
    public class ChooseProductsRuleTests : ChooseProductsViewModelTestsBase
    {
        /// <summary>
        /// The name is passed both as the name and as the display name, and every product starts
        /// not installed, so only registration and children differ between items.
        /// </summary>
        static DxProduct Dx(string name, bool isRegistered, params string[] childs)
        {
            return new DxProduct(name, name, null, isRegistered, false, null) { Childs = childs, IsInstalled = false };
        }

        /// <summary>
        /// Holds one advanced option, "Demos", built with true;
        /// AcceptedSetHoldsCheckedProductsAndOptions shows that it starts checked.
        /// </summary>
        ChooseProductsListViewModel viewModel = new ChooseProductsListViewModelController().GetViewModel(
            new[] { Dx("Suite", true, "Child"), Dx("Trial", false), Dx("Child", false) },
            new List<AdvancedOptionProduct> { new AdvancedOptionProduct("Demos", "Demos", true) }, false, true);

        /// <summary>
        /// Single throws when no item or more than one item has the name, so a typo or a duplicate
        /// name fails the test instead of picking an item.
        /// </summary>
        ProductItemView Item(string name)
        {
            return viewModel.Products.OfType<ProductItemView>().Single(p => p.Name == name);
        }

        [Fact]
        public void ParentCheckDrivesItsChildren()
        {
            // Checking a parent checks its children, and unchecking it clears them again, so Child
            // follows Suite in both directions.
            Item("Suite").IsChecked = true;
            Assert.True(Item("Child").IsChecked);
            Item("Suite").IsChecked = false;
            Assert.False(Item("Child").IsChecked);
        }

        [Fact]
        public void CheckAllBoxesFollowTrialAndLicensedProducts()
        {
            // At first the registered product is checked and the trial box is off.
            Assert.True(Item("Suite").IsChecked);
            Assert.False(viewModel.IsCheckedTrial);
            // Turning on the trial box checks every unregistered item, including Child.
            viewModel.IsCheckedTrial = true;
            Assert.True(Item("Trial").IsChecked && Item("Child").IsChecked);
            // Turning off the registered box clears Suite and Child but leaves Trial checked.
            viewModel.IsCheckedRegistered = false;
            Assert.False(Item("Suite").IsChecked || Item("Child").IsChecked);
            Assert.True(Item("Trial").IsChecked);
            // Unchecking the last checked item turns the trial box off again. With nothing
            // checked, NextCommand cannot execute.
            Item("Trial").IsChecked = false;
            Assert.False(viewModel.IsCheckedTrial);
            Assert.False(viewModel.NextCommand.CanExecute(null));
        }

        [Fact]
        public void AcceptedSetHoldsCheckedProductsAndOptions()
        {
            // The Demos option is looked up in Products and then unchecked through
            // ProductsPositioned. The empty option list asserted below shows that both lists hold
            // the same option item.
            Assert.True(GetOption(viewModel.Products.ToList(), "Demos").IsChecked);
            GetOption(viewModel.ProductsPositioned, "Demos").IsChecked = false;
            ProductsSet set = viewModel.GetProductsSet();
            // The accepted set names only Suite, and it holds no options once Demos is unchecked.
            Assert.Equal(new[] { "Suite" }, set.Products);
            Assert.Empty(set.AdvancedOptions);
        }
    }

    public class DXProductsControllerTests
    {
        DXProductsController controller = new DXProductsController();

        [Fact]
        public void PresentationIsChosenByVersion()
        {
            // With 221 and true, WinForms gets its full display name, its image name and sort
            // index 1. The same name with false gives "WinForms" at 221 and "WinForms Controls" at
            // 212, so both the number and the flag select the presentation.
            DxProduct current = controller.CreateDXProduct("WinForms", false, true, "", 221, true);
            Assert.Equal("Windows Forms Controls", current.DisplayName);
            Assert.Equal("WinForms", current.ImageName);
            Assert.Equal(1, current.SortIndex);
            Assert.Equal("WinForms", controller.CreateDXProduct("WinForms", false, true, "", 221, false).DisplayName);
            Assert.Equal("WinForms Controls", controller.CreateDXProduct("WinForms", false, true, "", 212, false).DisplayName);
        }

        [Fact]
        public void UnknownProductKeepsItsNameAndConfigFlagsApply()
        {
            // A name the controller has no entry for keeps its own name as the display name.
            // Reporting picks up UncheckedByDefault from the presentation settings.
            Assert.Equal("Other", controller.CreateDXProduct("Other", false, false, "", 221, true).DisplayName);
            Assert.True(controller.CreateDXProduct("Reporting", false, false, "", 221, true).UncheckedByDefault);
        }

        [Fact]
        public void ConfigLoadsEmptyAndPartialInput()
        {
            // Null input gives an empty product list rather than an error.
            Assert.Empty(ProductsConfig.Load(null).Products);
            ProductsConfig config = ProductsConfig.Load("<ProductsConfig><Products><ProductInfo><Name>A</Name></ProductInfo></Products></ProductsConfig>");
            Assert.Equal("A", config.Products.Single().Name);
            // A product without a Presentations element gets an empty list, not null, so callers
            // can enumerate it.
            Assert.Empty(config.Products[0].Presentations);
            config = ProductsConfig.Load("<ProductsConfig><Products><ProductInfo><Presentations><ProductPresentationInfo /></Presentations></ProductInfo></Products></ProductsConfig>");
            // A presentation without an UncheckedByDefault element leaves that value null, which
            // keeps unset apart from false.
            Assert.Null(config.Products[0].Presentations[0].UncheckedByDefault);
        }
    }

    public class PageRuleTests
    {
        [Fact]
        public void LoginResultsShowTheirErrors()
        {
            var controller = new PageLoginViewModelController(new PasswordProviderFake(), true);
            // Invalid credentials mark email and password invalid and hide offline registration.
            // The error links to the support email with a mailto: prefix.
            controller.SetValidationResult(LoginResult.InvalidCredentials);
            Assert.False(controller.ViewModel.Email.IsValid || controller.ViewModel.IsPasswordValid || controller.ViewModel.IsRegisterOfflineVisible);
            Assert.Equal("mailto:" + Resources.emailSupportTeam, controller.ViewModel.ErrorMessage.LinkUrl);
            // A disabled account keeps the email valid and links its error to Client Services.
            controller.SetValidationResult(LoginResult.AccountDisabled);
            Assert.True(controller.ViewModel.Email.IsValid);
            Assert.Equal("Client Services", controller.ViewModel.ErrorMessage.LinkText);
            // Ok clears the error completely: the message is hidden and set to null.
            controller.SetValidationResult(LoginResult.Ok);
            Assert.False(controller.ViewModel.ErrorMessageVisible);
            Assert.Null(controller.ViewModel.ErrorMessage);
        }

        [Fact]
        public void RegisterManuallyButtonsFollowTheCode()
        {
            // When registration may be skipped (true), only the skip button shows until a code is
            // entered. Then the register button replaces it.
            var optional = new PageRegisterManuallyViewModelController("info", true).GetViewModel();
            Assert.True(optional.SkipRegisterButtonVisible && !optional.RegisterButtonVisible);
            optional.RegistrationCode.Value = "CODE";
            Assert.True(optional.RegisterButtonVisible && !optional.SkipRegisterButtonVisible);
            // When registration is required, the register button is always shown, but its command
            // stays disabled while the code is empty.
            var required = new PageRegisterManuallyViewModelController("info", false).GetViewModel();
            Assert.True(required.RegisterButtonVisible);
            Assert.False(required.RegisterCommand.CanExecute(null));
        }

        static PageCompleteViewModel Complete(InstallType type, ProcessErrorType error, string warnings, params string[] demos)
        {
            // Each demo name maps to the same name plus ".exe". Every other argument is fixed, so
            // only the install type, error, warnings and demos differ between cases.
            return new PageCompleteViewModelController().CreateViewModel(type, error, demos.ToDictionary(d => d, d => d + ".exe"), warnings, true, "Installer", new StandInCore(null));
        }

        [Fact]
        public void CompleteTitlesFollowTheOutcome()
        {
            // An error outranks the install type: a Remove that hit a connection error gets the
            // failed title.
            Assert.Equal(Resources.pageComplete_InstallationFailed, Complete(InstallType.Remove, ProcessErrorType.Connection, "").Title);
            // Warnings without an error keep the completed title but set HasErrors and drop the
            // annotation.
            var warned = Complete(InstallType.Modify, ProcessErrorType.None, "warning");
            Assert.Equal(Resources.pageComplete_InstallationCompleteText, warned.Title);
            Assert.True(warned.HasErrors);
            Assert.Null(warned.Annotation);
            // An update completes with no buttons.
            var update = Complete(InstallType.Update, ProcessErrorType.None, "");
            Assert.Equal(Resources.pageComplete_UpdateCompleteText, update.Title);
            Assert.False(update.HasButtons);
            Assert.Equal(Resources.pageComplete_RegisterCompleteText, Complete(InstallType.Register, ProcessErrorType.None, "").Title);
        }

        [Fact]
        public void CompleteButtonsFollowTheDemos()
        {
            // One demo adds a single generic "Demos" button after the two standard buttons, and
            // the annotation mentions demos.
            var single = Complete(InstallType.Install, ProcessErrorType.None, "", "DXperience");
            Assert.Equal(new[] { "SupportCenter", "GetStarted", "Demos" }, single.Buttons.Select(b => b.Image));
            Assert.Equal(Resources.CompleteAnnotationRegisteredWithDemos, single.Annotation);
            // Two demos replace the generic button with one button per demo, each with its own
            // image.
            var both = Complete(InstallType.Install, ProcessErrorType.None, "", "DXperience", "DevExtreme");
            Assert.Equal(new[] { "SupportCenter", "GetStarted", "DXPerienceDemo", "DevExtremeDemo" }, both.Buttons.Select(b => b.Image));
            // Without demos the annotation is the variant that leaves demos out.
            var none = Complete(InstallType.Install, ProcessErrorType.None, "");
            Assert.Equal(Resources.CompleteAnnotationRegisteredWithoutDemos, none.Annotation);
        }

        [Fact]
        public void TextWithLinksSplitsAroundTheLink()
        {
            var controller = new TextWithLinksViewModelController();
            // The text inside angle brackets becomes the link text, with the parts before and
            // after it kept apart. A web address passes through unchanged as the URL.
            var text = controller.CreateViewModel("see <docs> now", "https://docs.vendor.example/");
            Assert.Equal(new[] { "see ", "docs", " now", "https://docs.vendor.example/" }, new[] { text.FirstPart, text.LinkText, text.LastPart, text.LinkUrl });
            // For the address-like target, the URL gets a mailto: prefix and the tooltip shows the
            // bare target. With the link at the end, the last part is empty.
            var mail = controller.CreateViewModel("write to <us>", "team@vendor.example");
            Assert.Equal(new[] { "us", "", "mailto:team@vendor.example", "team@vendor.example" }, new[] { mail.LinkText, mail.LastPart, mail.LinkUrl, mail.LinkToolTip });
            // Without a link target, no split happens: the whole text, brackets included, stays in
            // the first part and the link text is empty.
            var plain = controller.CreateViewModel("see <docs> now");
            Assert.Equal("see <docs> now", plain.FirstPart);
            Assert.Equal("", plain.LinkText);
        }

        [Fact]
        public void RelayCommandDropsRepeatsWithinOneSecond()
        {
            int runs = 0;
            var command = new RelayCommand(o => runs++);
            // The second Execute comes right after the first and is dropped, so runs stays at 1.
            command.Execute(null);
            command.Execute(null);
            Assert.Equal(1, runs);
            // Sleeping 1.1 seconds moves past the one-second window, so the next Execute runs.
            Thread.Sleep(1100);
            command.Execute(null);
            Assert.Equal(2, runs);
        }
    }

    public class MainWindowViewModelControllerTests
    {
        MainWindowViewModelController controller = new MainWindowViewModelController("Installer");

        [Fact]
        public void FinishPageClearsTheHistory()
        {
            // Showing "second" twice still leaves a single step back to "first", so repeating the
            // current page is not recorded twice.
            controller.ViewNextPage("first");
            controller.ViewNextPage("second");
            controller.ViewNextPage("second");
            Assert.True(controller.MainWindowViewModel.IsCanBack);
            controller.MainWindowViewModel.BackCommand.Execute(null);
            Assert.Equal("first", controller.CurrentPageViewModel);
            // Passing true for the progress page clears the history, so Back is no longer offered.
            controller.ViewNextPage("progress", true);
            Assert.False(controller.MainWindowViewModel.IsCanBack);
        }

        [Fact]
        public void ModalPagesKeepTheLastTwo()
        {
            controller.ViewNextPage("first");
            controller.ViewNextPage("second");
            // Three modal pages are stacked. Back is blocked while a modal page shows, and the
            // escape action comes from the topmost page, "c".
            controller.ViewFrontPage("a", ModalPageEscapeAction.Close);
            controller.ViewFrontPage("b", ModalPageEscapeAction.Close);
            controller.ViewFrontPage("c", ModalPageEscapeAction.Exit);
            Assert.False(controller.MainWindowViewModel.IsCanBack);
            Assert.Equal(ModalPageEscapeAction.Exit, controller.CurrentModalPageEscapeAction);
            // Hiding "c" returns to "b". The next hide closes the modal layer entirely rather than
            // showing "a", so only the last two modal pages are kept.
            controller.HideFrontPage();
            Assert.Equal("b", controller.MainWindowViewModel.CurrentModalPageViewModel);
            controller.HideFrontPage();
            Assert.False(controller.MainWindowViewModel.IsModalPageVisible);
            Assert.True(controller.MainWindowViewModel.IsCanBack);
        }
    }

    public class ProductsCollectorTests
    {
        /// <summary>
        /// The core starts with localization available, which adds the localization option and lets
        /// it be selected.
        /// </summary>
        StandInCore core = new StandInCore(null) { HasLocalization = true };

        [Fact]
        public void LicencesFollowTheAcceptedSet()
        {
            // An accepted set with WPF, Demos and Localization yields the full licence plus the
            // demos licence, and it marks localization selected on the core. The logged call
            // records the arguments the collector passed to the core.
            var eulas = new ProductsCollector(core).GetEulas(new ProductsSet(new List<string> { "WPF" }, new List<string> { ProductsCollector.Demos, ProductsCollector.Localization }), true);
            Assert.Equal(new[] { "License Agreement", "Demos License" }, eulas.Select(e => e.Name));
            Assert.True(core.LocalizationSelected);
            Assert.Contains("GetEulasNames: False, WPF, True, False", core.Log);
        }

        [Fact]
        public void WithoutSetLicencesFollowTheInstalledProducts()
        {
            // With no set, licences come from the installed products. The second product is marked
            // installed, and the log shows WPF. Sources selected on the core add the source code
            // licence, and the trial agreement replaces the full one.
            core.Products[1].IsInstalled = true;
            core.SourcesSelected = true;
            var eulas = new ProductsCollector(core).GetEulas(null, false);
            Assert.Equal(new[] { "Trial License Agreement", "Source Code License" }, eulas.Select(e => e.Name));
            Assert.Contains("GetEulasNames: True, WPF, False, True", core.Log);
        }

        [Fact]
        public void OptionsFollowVersionAndLocalization()
        {
            List<AdvancedOptionProduct> options;
            new ProductsCollector(core).CreateDxProducts(false, out options);
            // The default version offers demos, sources with PDB files, and localization.
            Assert.Equal(new[] { Resources.pageChooseComponentsAdvanced_DemoButton, Resources.pageChooseComponentsAdvanced_SourcesAndPDBButton, Resources.pageChooseComponentsAdvanced_LocalizationButton }, options.Select(o => o.DisplayName));
            // At version "21.2" without localization, the sources option loses its PDB label and
            // the localization option disappears.
            core.Version = "21.2";
            core.HasLocalization = false;
            new ProductsCollector(core).CreateDxProducts(false, out options);
            Assert.Equal(new[] { Resources.pageChooseComponentsAdvanced_DemoButton, Resources.pageChooseComponentsAdvanced_SourcesButton }, options.Select(o => o.DisplayName));
        }
    }
}
