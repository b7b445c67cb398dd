/*
 * Builds the product-selection page: one toggle button per product in a wrap panel, optional Demos
 * and Sources buttons, and two batch check boxes that check or clear all registered or all trial
 * products at once. The host calls the constructor, then Init exactly once; default selections are
 * applied either at the end of Init (single product) or when the Loaded event fires. Every toggle
 * change flows through shared handlers that keep the batch check boxes in sync, refresh the
 * download-size label and enable or disable Next. The initialized and ubdateProductsControls flags
 * gate those handlers, so programmatic bulk changes do not trigger recursive recomputation.
 * GetResults reports the final selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Helpers;
using InstallerUIEngine;
using InstallerUIEngine.Properties;




namespace InstallerWPFUI {
    public partial class PageChooseProducts : System.Windows.Controls.UserControl {
        /// <summary>
        /// Raised by btnNext_Click with this page as sender and null event args; subscribers are
        /// expected to read the selection through GetResults.
        /// </summary>
        public event RoutedEventHandler onNextClick;

        /// <summary>
        /// The panel's MaxWidth is (item width + productItemIndent) * productItemsInLine, so with a
        /// style width of 150 each slot is 162 wide and a row holds at most 648.
        /// </summary>
        const int productItemsInLine = 4;
        const int productItemIndent = 12;
        /// <summary>
        /// In a combined installation this product is skipped by the default pass when not
        /// installed, and is checked only as a fallback when no other enabled button ended up
        /// checked.
        /// </summary>
        const string uncheckedByDefaultForCombinedInstall = DevExpressProducts.CodeRushRoslyn;
        const int buttonTextSize = 14;
        /// <summary>
        /// Keyed by DxProduct.Name and filled in Init; every later lookup indexes it with names
        /// from dxProducts, so each product must have an entry. A duplicate name would replace the
        /// entry while both buttons stay in the panel.
        /// </summary>
        readonly Dictionary<string, ToggleButton> productButtons = new Dictionary<string, ToggleButton>();

        /// <summary>
        /// Receives the checked product names and returns the text placed before " MB." in the size
        /// label.
        /// </summary>
        public delegate string GetInstallationSize(string[] productNames);
        GetInstallationSize getInstallationSize;

        /// <summary>
        /// Set at the end of Init; until then the toggle handlers return at once and
        /// SetNextAlwaysEnabled only stores its flag.
        /// </summary>
        bool initialized = false;

        PopupProcessor popupProcessor;

        /// <summary>
        /// Set by Init so the Loaded handler applies default checks and refreshes Next once the
        /// control is in its window.
        /// </summary>
        bool needPostInit = false;

        DxProduct[] dxProducts;

        ToggleButton buttonSources;
        ToggleButton buttonDemos;

        /// <summary>
        /// When true every product is treated as trial: it counts toward trialItemsExists, the
        /// trial batch check box covers all products, and no button gets the "Trial" tag.
        /// </summary>
        bool isTrialOnly = false;

        bool isCombinedInstallation = false;

        bool mayDownload = false;

        InstallType installType;

        /// <summary>
        /// Computed in Init from the products that are not disabled; they decide which batch check
        /// boxes are enabled, checked, visible and relabelled.
        /// </summary>
        bool registerItemsExists = false;
        bool trialItemsExists = false;

        bool nextAlwaysEnabled = false;

        /// <summary>
        /// Used in place of the Demos and Sources buttons when those were not created, and pushed
        /// onto the buttons at the end of CheckDefaultProducts.
        /// </summary>
        bool demosDefaultChecked;
        bool sourcesDefaultChecked;

        bool freeProductsPage;

        /// <summary>
        /// Created on first use and shared by both additional buttons.
        /// </summary>
        Brush additionalButtonColor;

        /// <summary>
        /// While true, the product and batch handlers return immediately so mass updates done in
        /// code do not re-enter each other.
        /// </summary>
        bool ubdateProductsControls = false;

        /// <summary>
        /// Reflects the last run of CheckNextButtonEnabled.
        /// </summary>
        bool anyChecked = false;

        public bool AnyChecked {
            get { return anyChecked; }
        }

        /// <summary>
        /// The delegate is invoked without a null check whenever mayDownload is true, so it must be
        /// supplied for download scenarios.
        /// </summary>
        public PageChooseProducts(GetInstallationSize getInstallationSize) {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageChooseProducts_Loaded);

            this.getInstallationSize = getInstallationSize;
        }

        /// <summary>
        /// The popup processor needs the hosting window, which exists only once the control is
        /// loaded; before this the field is null and popup calls are skipped. The cast assumes the
        /// host window is a MainWindow.
        /// </summary>
        void PageChooseProducts_Loaded(object sender, RoutedEventArgs e) {
            popupProcessor = new PopupProcessor((MainWindow)Window.GetWindow(this), false, (System.Windows.Style)Resources.MergedDictionaries[0]["mainTitle"]);
            MemoryLoggerForTests.AddToLog(string.Format("PageChooseProducts({0}) Loaded.", freeProductsPage));
            // Clearing the flag first makes the deferred defaults run only on the first Loaded
            // event.
            if (needPostInit) {
                needPostInit = false;
                CheckDefaultProducts();
                CheckNextButtonEnabled();
            }
        }

        /// <summary>
        /// Takes effect on the Next button immediately only after Init has finished; otherwise the
        /// first later check applies it.
        /// </summary>
        public void SetNextAlwaysEnabled(bool enabled) {
            nextAlwaysEnabled = enabled;
            if (initialized) {
                CheckNextButtonEnabled();
            }
        }

        /// <summary>
        /// Calling it a second time throws InvalidOperationException. Fields are stored first
        /// because IsDisabled, CreateProductButton and InitProductsArea read them;
        /// SetNextAlwaysEnabled runs while initialized is still false, so it only stores the flag.
        /// </summary>
        public void Init(DxProduct[] dxProducts, bool demosChecked, bool sourcesChecked, InstallType installType, bool isTrialOnly, bool isCombinedInstallation, bool isFree, bool nextAlwaysEnabled, bool mayDownload, bool licenseIncludeFree) {
            MemoryLoggerForTests.AddToLog(string.Format("PageChooseProducts Init. IsFree={0}", isFree));
            if (initialized) //Init must be called once
                throw new InvalidOperationException();
            this.freeProductsPage = isFree;
            this.demosDefaultChecked = demosChecked;
            this.sourcesDefaultChecked = sourcesChecked;

            this.needPostInit = true;
            this.dxProducts = dxProducts;
            this.isTrialOnly = isTrialOnly;
            this.installType = installType;
            this.isCombinedInstallation = isCombinedInstallation;
            this.mayDownload = mayDownload;
            SetNextAlwaysEnabled(nextAlwaysEnabled);

            // The size estimate is shown only when products may be downloaded.
            tbInstallationSize.Visibility = mayDownload ? Visibility.Visible : Visibility.Collapsed;

            //start of (need for update localization time))
            cbInstallRegister.Content = "Install Registered Products";
            cbInstallTrial.Content = "Install Trial Products";
            cbInstallRegister.Visibility = cbInstallTrial.Visibility = Visibility.Visible;
            //end of (need for update localization time))

            panelMainProductsGroup.Children.Clear();

            InitPanelMainProducts();

            registerItemsExists = false;
            trialItemsExists = false;
            // A product that is not disabled counts as registered only when the page is not
            // trial-only and IsRegistered is true; otherwise it counts as trial. IsRegistered must
            // hold a value here, since .Value is read directly.
            foreach (DxProduct dxp in dxProducts) {
                string disabledMessage;
                bool disabled = IsDisabled(dxp, out disabledMessage);
                if (!disabled) {
                    if (!isTrialOnly && dxp.IsRegistered.Value) {
                        registerItemsExists = true;
                    } else {
                        trialItemsExists = true;
                    }
                }
                // The last argument marks unregistered products with the "Trial" tag, except on
                // trial-only pages where no product is marked.
                productButtons[dxp.Name] = CreateProductButton(dxp.DisplayName, dxp.ImageName, dxp.Name, disabled, disabledMessage, !isTrialOnly && !dxp.IsRegistered.Value);
                panelMainProductsGroup.Children.Add(productButtons[dxp.Name]);
            }

            MemoryLoggerForTests.AddToLog(string.Format("PageChooseProducts({0}) Init. Products={1}", freeProductsPage, string.Join(", ", productButtons.Keys)));

            // Must follow the loop, because InitProductsArea reads registerItemsExists and
            // trialItemsExists.
            InitProductsArea(isTrialOnly, isCombinedInstallation, licenseIncludeFree);

            // Checking the batch boxes here does not touch product buttons: initialized is still
            // false, so the batch handler returns early.
            cbInstallRegister.IsEnabled = registerItemsExists;
            cbInstallRegister.IsChecked = registerItemsExists;

            cbInstallTrial.IsEnabled = trialItemsExists;
            cbInstallTrial.IsChecked = trialItemsExists;

            // Demos and Sources buttons are added only for a regular, non-free, non-combined
            // install.
            if (!isTrialOnly && !isFree && !isCombinedInstallation) {
                CreateAdditionalButtons();
            }

            initialized = true;
            // A single product gets its defaults immediately; needPostInit is still true, so
            // Loaded applies them again and refreshes Next.
            if (dxProducts.Length == 1) //defaults for separate installation
                CheckDefaultProducts();
        }

        /// <summary>
        /// Sets the caption and free-controls note, and decides which batch check boxes appear and
        /// how they are labelled.
        /// </summary>
        void InitProductsArea(bool isTrialOnly, bool isCombinedInstallation, bool licenseIncludeFree) {
            if (freeProductsPage) {
                tbCaption.Text = "Select free controls you’d like to install.";
            }
            gridFreeAnnotation.Visibility = (freeProductsPage && licenseIncludeFree) ? Visibility.Visible : Visibility.Collapsed;

            // In these modes the list is one uniform group, so all batch check boxes are hidden
            // and the chooser is vertically centred.
            if (isCombinedInstallation || freeProductsPage || isTrialOnly) {
                gridChooseContainer.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                if (mayDownload) {
                    tbInstallationSize.Margin = new Thickness(0, 30, 0, 0);
                }

                cbInstallTrial.Visibility = cbInstallRegister.Visibility = panelBatchCheckBoxes.Visibility = Visibility.Collapsed;
            } else {
                cbInstallTrial.Visibility = cbInstallRegister.Visibility = Visibility.Visible;

                // When only one kind of product exists, only its check box stays visible and it is
                // relabelled to cover all products.
                if (registerItemsExists && !trialItemsExists) {
                    cbInstallRegister.Visibility = Visibility.Visible;
                    cbInstallTrial.Visibility = Visibility.Collapsed;
                    cbInstallRegister.Content = "Install All Products";
                }
                if (!registerItemsExists && trialItemsExists) {
                    cbInstallTrial.Visibility = Visibility.Visible;
                    cbInstallRegister.Visibility = Visibility.Collapsed;
                    cbInstallTrial.Content = "Install All Products";
                }

            }
        }

        /// <summary>
        /// Measuring against infinite space yields the text's natural, unwrapped width.
        /// </summary>
        double GetTextWidth(TextBlock textBlock) {
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return textBlock.DesiredSize.Width;
        }

        /// <summary>
        /// Cell size comes from the Width and Height setters of the product button style, falling
        /// back to 150 by 110 when the style sets neither.
        /// </summary>
        void InitPanelMainProducts() {
            double itemWidth = 150;
            double itemHeight = 110;
            Style productButtonStyle = (Style)Resources.MergedDictionaries[0]["productButtonWithAngle"];
            foreach (Setter setter in productButtonStyle.Setters) {
                if (setter.Property == FrameworkElement.WidthProperty)
                    itemWidth = (double)setter.Value;
                if (setter.Property == FrameworkElement.HeightProperty)
                    itemHeight = (double)setter.Value;
            }

            panelMainProductsGroup.ItemWidth = itemWidth + productItemIndent;
            panelMainProductsGroup.ItemHeight = itemHeight + productItemIndent;
            panelMainProductsGroup.MaxWidth = panelMainProductsGroup.ItemWidth * productItemsInLine;
        }

        /// <summary>
        /// Returns the product's own disabled flag and message, plus one extra case: in a combined
        /// installation an installed product is disabled with the already-installed hint. For
        /// example, an enabled, installed product there yields true and that hint.
        /// </summary>
        bool IsDisabled(DxProduct dxp, out string disabledMessage) {
            bool disabled = dxp.IsDisabled;
            disabledMessage = dxp.DisabledMessage;

            if (isCombinedInstallation && !dxp.IsDisabled) {
                if (dxp.IsInstalled.Value == true) {
                    disabled = true;
                    disabledMessage = InstallerUIEngine.Properties.Resources.pageChooserWebInstallAlreadyInstalledHint;
                }
            }

            return disabled;
        }

        /// <summary>
        /// Sources is checked here, but CheckDefaultProducts later overwrites both buttons with the
        /// stored defaults.
        /// </summary>
        void CreateAdditionalButtons() {
            buttonDemos = CreateDemosButton();
            buttonSources = CreateSourcesButton();

            buttonSources.IsChecked = true;

            panelMainProductsGroup.Children.Add(buttonSources);
            panelMainProductsGroup.Children.Add(buttonDemos);
        }

        /// <summary>
        /// Picks defaults by mode: Modify (non-combined) checks installed products; combined or
        /// single-product installs check every usable product; plain Install checks one batch check
        /// box and applies it. Demos and Sources are then reset to their defaults.
        /// </summary>
        void CheckDefaultProducts() {
            MemoryLoggerForTests.AddToLog(string.Format("CheckDefaultProducts({0})", freeProductsPage));
            if (installType == InstallType.Modify && !isCombinedInstallation) {
                foreach (DxProduct dxp in dxProducts) {
                    if (dxp.IsInstalled.Value) {
                        productButtons[dxp.Name].IsChecked = true;
                        MemoryLoggerForTests.AddToLog(string.Format("CheckDefaultProducts({0}). Check \"{1}\" as installed", freeProductsPage, dxp.Name));
                    }
                }
            } else if (isCombinedInstallation || dxProducts.Length == 1) {
                BeginUpdateProductsControls();
                bool isFirstActive = false;

                foreach (DxProduct dxp in dxProducts) {
                    // Disabled products are skipped unless already installed, so an installed
                    // product stays checked even while its button is disabled.
                    if (dxp.IsDisabled && !dxp.IsInstalled.Value)
                        continue;
                    if (isCombinedInstallation) {
                        if (dxp.IsInstalled.Value == false && dxp.Name == uncheckedByDefaultForCombinedInstall)
                            continue;
                    }

                    productButtons[dxp.Name].IsChecked = true;
                    // isFirstActive records whether at least one checked button is enabled;
                    // checked but disabled installed products do not count.
                    if (!isFirstActive && productButtons[dxp.Name].IsEnabled)
                        isFirstActive = true;
                }

                // Example: in a combined install where every other product is installed and
                // therefore disabled, nothing selectable is checked, so this product is checked if
                // its button is enabled.
                if (!isFirstActive && productButtons.ContainsKey(uncheckedByDefaultForCombinedInstall) && productButtons[uncheckedByDefaultForCombinedInstall].IsEnabled) {
                    productButtons[uncheckedByDefaultForCombinedInstall].IsChecked = true;
                }

                // Product handlers were suppressed during the loop, so the size label is refreshed
                // explicitly.
                EndUpdateProductsControls();
                TryUpdateInstallationSize();
            } else if (installType == InstallType.Install) {
                // Registered products take priority; only when none exist is the trial group
                // checked by default.
                if (this.registerItemsExists) {
                    MemoryLoggerForTests.AddToLog(string.Format("CheckDefaultProducts({0}). Check as registerItemsExists is true", freeProductsPage));
                    cbInstallRegister.IsChecked = true;
                    cbInstallTrial.IsChecked = false;
                } else {
                    MemoryLoggerForTests.AddToLog(string.Format("CheckDefaultProducts({0}). Check as registerItemsExists is false", freeProductsPage));
                    cbInstallTrial.IsChecked = true;
                    cbInstallRegister.IsChecked = false;
                }
                // The handler is called directly because the check boxes may already hold these
                // values from Init, in which case no Checked event would fire. Each call applies
                // only its own group.
                checkBoxCheckProductBatch_CheckedUnchecked(cbInstallRegister, null);
                checkBoxCheckProductBatch_CheckedUnchecked(cbInstallTrial, null);
            }

            // Handlers are live by now, so these assignments run the normal update path.
            if (buttonDemos != null)
                buttonDemos.IsChecked = demosDefaultChecked;
            if (buttonSources != null)
                buttonSources.IsChecked = sourcesDefaultChecked;
        }

        ToggleButton CreateDemosButton() {
            return CreateAdditionalButton(InstallerUIEngine.Properties.Resources.pageChooseComponentsAdvanced_DemoButton);
        }

        ToggleButton CreateSourcesButton() {
            return CreateAdditionalButton(InstallerUIEngine.Properties.Resources.pageChooseComponentsAdvanced_SourcesButton);
        }

        /// <summary>
        /// Additional buttons carry no image and use the shared grey background; they share the
        /// product handler so the size label and Next refresh when toggled.
        /// </summary>
        ToggleButton CreateAdditionalButton(string text) {
            ToggleButton button = CreateButtonCore(text, null, string.Empty);
            if (additionalButtonColor == null) {
                additionalButtonColor = MainHelper.GetBrush("#828282");
            }
            button.Background = additionalButtonColor;
            button.Checked += new RoutedEventHandler(productButton_CheckedUnchecked);
            button.Unchecked += new RoutedEventHandler(productButton_CheckedUnchecked);
            return button;
        }

        /// <summary>
        /// Builds a two-row grid: the optional image sits in row 0, and the label in row 1 gets a
        /// fixed height of 35 (14 * 2.5) with centred, wrapped text.
        /// </summary>
        ToggleButton CreateButtonCore(string content, string imageName, string productName) {
            Grid grid = new Grid();
            grid.SnapsToDevicePixels = true;
            RowDefinition productRow = new RowDefinition();
            grid.RowDefinitions.Add(productRow);

            RowDefinition labelRow = new RowDefinition();
            labelRow.Height = new GridLength(buttonTextSize * 2.5);
            grid.RowDefinitions.Add(labelRow);

            if (!string.IsNullOrEmpty(imageName)) {
                Image productImage = CreateImage(imageName);
                if (productImage != null) {
                    grid.Children.Add(productImage);
                }
            }

            ToggleButton productButton = new ToggleButton();
            TextBlock productNameTextBlock = new TextBlock(new Run(content));
            productNameTextBlock.FontSize = buttonTextSize;
            productNameTextBlock.VerticalAlignment = VerticalAlignment.Center;
            productNameTextBlock.TextAlignment = TextAlignment.Center;
            productNameTextBlock.TextWrapping = TextWrapping.Wrap;

            productButton.Style = (Style)Resources.MergedDictionaries[0]["productButtonWithAngle"];
            grid.Margin = new Thickness(2, 6, 2, 6);

            Grid.SetRow(productNameTextBlock, 1);

            productNameTextBlock.SnapsToDevicePixels = true;
            grid.Children.Add(productNameTextBlock);

            productButton.Content = grid;

            return productButton;
        }

        /// <summary>
        /// Looks the image up in the second merged dictionary; returns null when the key is missing
        /// or not a DrawingImage, and the caller then leaves the image out.
        /// </summary>
        Image CreateImage(string imageName) {
            Image productImage = new Image();
            productImage.SnapsToDevicePixels = true;
            DrawingImage image = Resources.MergedDictionaries[1][imageName] as DrawingImage;
            if (image != null) {
                productImage.Source = image;
                productImage.Stretch = Stretch.None;
                return productImage;
            }
            return null;
        }

        /// <summary>
        /// Disabled buttons get a tooltip that is shown even while disabled and no toggle handlers.
        /// Enabled buttons get the toggle handlers, plus hover popups except on the free-products
        /// page.
        /// </summary>
        ToggleButton CreateProductButton(string content, string imageName, string productName, bool isDisabled, string disabledMessage, bool showTrial) {
            ToggleButton productButton = CreateButtonCore(content, imageName, productName);

            productButton.Tag = string.Empty;
            if (showTrial) {
                productButton.Tag = "Trial";
            }

            if (isDisabled) {
                productButton.IsEnabled = false;
                productButton.ToolTip = disabledMessage;
                ToolTipService.SetShowOnDisabled(productButton, true);
                ToolTipService.SetIsEnabled(productButton, true);

            } else {
                if (!freeProductsPage) {
                    productButton.MouseEnter += new MouseEventHandler(productButton_MouseEnter);
                    productButton.MouseLeave += new MouseEventHandler(productButton_MouseLeave);
                }
                productButton.Checked += new RoutedEventHandler(productButton_CheckedUnchecked);
                productButton.Unchecked += new RoutedEventHandler(productButton_CheckedUnchecked);
            }

            return productButton;
        }

        void BeginUpdateProductsControls() {
            ubdateProductsControls = true;
        }

        void EndUpdateProductsControls() {
            ubdateProductsControls = false;
        }

        bool IsUbdateProductsControls() {
            return ubdateProductsControls;
        }

        /// <summary>
        /// On a user toggle it closes any popup at once, re-syncs the batch check boxes (not needed
        /// on trial-only pages), then refreshes the size and Next.
        /// </summary>
        void productButton_CheckedUnchecked(object sender, RoutedEventArgs e) {
            if (!initialized || IsUbdateProductsControls())
                return;

            if (this.popupProcessor != null)
                this.popupProcessor.PopupStopShowImmediately();
            if (!isTrialOnly)
                CheckRegisterTypeCheckBoxesChecked();
            TryUpdateInstallationSize();
            CheckNextButtonEnabled();
        }

        /// <summary>
        /// Only when downloading is possible; the size is computed from every checked product,
        /// including checked disabled ones.
        /// </summary>
        void TryUpdateInstallationSize() {
            if (mayDownload) {
                List<string> productsToInstall;
                GetResults(out productsToInstall);
                tbInstallationSizeMb.Text = string.Format("{0} MB.", getInstallationSize(productsToInstall.ToArray()));
            }
        }

        /// <summary>
        /// A batch check box stays checked only if every non-disabled product of its kind is
        /// checked; for example, two registered products with one cleared makes the registered box
        /// unchecked. The update flag stops the batch handler from pushing this value back onto
        /// products.
        /// </summary>
        void CheckRegisterTypeCheckBoxesChecked() {
            bool trialProductsIsChecked = true;
            bool registerProductsIsChecked = true;

            foreach (DxProduct dxp in dxProducts) {
                if (!dxp.IsDisabled) {
                    if (!productButtons[dxp.Name].IsChecked.Value) {
                        if (dxp.IsRegistered.Value) {
                            registerProductsIsChecked = false;
                        } else {
                            trialProductsIsChecked = false;
                        }
                    }
                }
            }

            BeginUpdateProductsControls();
            if (registerItemsExists) {
                cbInstallRegister.IsChecked = registerProductsIsChecked;
            }
            if (trialItemsExists) {
                cbInstallTrial.IsChecked = trialProductsIsChecked;
            }
            EndUpdateProductsControls();
        }

        /// <summary>
        /// Uses IsDisabled, so in a combined install a checked but already-installed product does
        /// not count; Next is enabled when some usable product is checked or nextAlwaysEnabled is
        /// set, otherwise the hint explains why.
        /// </summary>
        void CheckNextButtonEnabled() {
            anyChecked = false;
            string disabledMessage;
            foreach (DxProduct dxp in dxProducts) {
                if (!IsDisabled(dxp, out disabledMessage)) {
                    if (productButtons[dxp.Name].IsChecked.Value) {
                        anyChecked = true;
                    }
                }
            }

            btnNext.SetEnabled(anyChecked || nextAlwaysEnabled, InstallerUIEngine.Properties.Resources.pageChooseProducts_NextDisabledHint);
        }

        void productButton_MouseLeave(object sender, MouseEventArgs e) {
            if (this.popupProcessor != null)
                this.popupProcessor.PopupStopShow();
        }

        void productButton_MouseEnter(object sender, MouseEventArgs e) {
            ShowPopup((ToggleButton)sender);
        }

        /// <summary>
        /// Finds the product by reverse lookup of the clicked button; a button not in the
        /// dictionary shows nothing. Line breaks in the display name become spaces for the popup
        /// title.
        /// </summary>
        void ShowPopup(ToggleButton productButton) {
            string productName = string.Empty;
            foreach (KeyValuePair<string, ToggleButton> pair in productButtons)
                if (pair.Value == productButton) {
                    productName = pair.Key;
                    break;
                }
            if (string.IsNullOrEmpty(productName))
                return;

            DxProduct dxProduct = null;
            foreach (DxProduct dxProductIter in dxProducts)
                if (dxProductIter.Name == productName) {
                    dxProduct = dxProductIter;
                    break;
                }

            if (popupProcessor != null)
                popupProcessor.PopupStartShow(dxProduct.DisplayName.Replace(Environment.NewLine, " "), dxProduct.Description, dxProduct.Includes);
        }

        /// <summary>
        /// Convenience overload that discards the demos and sources flags.
        /// </summary>
        public void GetResults(out List<string> productsToInstall) {
            bool _true, _false;
            GetResults(out productsToInstall, out _true, out _false);
        }

        /// <summary>
        /// Demos and sources fall back to the stored defaults when those buttons were never
        /// created. Checked disabled products, such as installed ones in Modify, are included in
        /// the list.
        /// </summary>
        public void GetResults(out List<string> productsToInstall, out bool demos, out bool sources) {
            productsToInstall = new List<string>();
            demos = (buttonDemos == null) ? demosDefaultChecked : buttonDemos.IsChecked.Value;
            sources = (buttonSources == null) ? sourcesDefaultChecked : buttonSources.IsChecked.Value;

            foreach (DxProduct dxp in dxProducts) {
                if (productButtons[dxp.Name].IsChecked.Value)
                    productsToInstall.Add(dxp.Name);
            }
        }

        /// <summary>
        /// Applies the sender's check state to its product group: registered products for
        /// cbInstallRegister, otherwise trial products (on trial-only pages, every non-disabled
        /// product).
        /// </summary>
        void checkBoxCheckProductBatch_CheckedUnchecked(object sender, RoutedEventArgs e) {
            if (!initialized  || IsUbdateProductsControls())
                return;

            //function may called for registered and trial checkboxes
            //registerCheckBox processing? When isChecked sender compare with registerCheckBox.
            //trialCheckBox processing? When isChecked sender compare not with registerCheckBox.
            bool useRegisterButtons = (sender == cbInstallRegister);
            bool isChecked = (useRegisterButtons ? cbInstallRegister.IsChecked.Value : cbInstallTrial.IsChecked.Value);
            MemoryLoggerForTests.AddToLog(string.Format("checkBoxCheckProductBatch_CheckedUnchecked({0}) useRegisterButtons={1} isChecked={2}", freeProductsPage, useRegisterButtons, isChecked));

            // Suppresses the per-product handlers while buttons are changed in bulk.
            BeginUpdateProductsControls();
            foreach (DxProduct dxp in dxProducts) {
                if (dxp.IsDisabled) {
                    MemoryLoggerForTests.AddToLog(string.Format("checkBoxCheckProductBatch_CheckedUnchecked({0}) \"{1}\" skipped as disabled", freeProductsPage, dxp.Name));
                    continue;
                }

                if (useRegisterButtons) {
                    if (!dxp.IsRegistered.Value) {
                        MemoryLoggerForTests.AddToLog(string.Format("checkBoxCheckProductBatch_CheckedUnchecked({0}) \"{1}\" skipped as unregistered", freeProductsPage, dxp.Name));
                        continue;
                    }
                } else {
                    if (!isTrialOnly && dxp.IsRegistered.Value) {
                        MemoryLoggerForTests.AddToLog(string.Format("checkBoxCheckProductBatch_CheckedUnchecked({0}) \"{1}\" skipped as untrial", freeProductsPage, dxp.Name));
                        continue;
                    }
                }

                productButtons[dxp.Name].IsChecked = isChecked;
                MemoryLoggerForTests.AddToLog(string.Format("checkBoxCheckProductBatch_CheckedUnchecked({0}) \"{1}\" set checked={2}", freeProductsPage, dxp.Name, isChecked));
            }
            // Called here because the product handlers are suppressed during the batch update and
            // would not refresh the size and the Next button themselves.
            TryUpdateInstallationSize();
            CheckNextButtonEnabled();
            // Cleared only after Next is rechecked, so nothing triggered here re-enters the
            // handlers.
            EndUpdateProductsControls();
        }

        /// <summary>
        /// Forwards the click to onNextClick subscribers, if any.
        /// </summary>
        private void btnNext_Click(Object sender, RoutedEventArgs e) {
            if (onNextClick != null)
                onNextClick(this, null);
        }
    }
}
