/*
 * A component-selection page for an installer. TryInit stores the product array, fills a
 * display-name-to-flags dictionary and a disabled-message dictionary through MainHelper, and in a
 * modify install classifies what is installed and registered. That classification can return early
 * so the caller skips the page. Otherwise InitCore derives registration summaries from the flags,
 * picks the caption and the "all" or "registered" toggle mode, and builds one checkbox per display
 * name in wpComponents. Root checkboxes cascade their state to the non-root checkboxes after them,
 * and GetResults maps the checkbox states back to whole-product and per-component name lists.
 * Nearly every method reads dxItemsDisplayList, so TryInit must run first.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using InstallerUIEngine;
using Helpers;

namespace InstallerWPFUI
{
	/// <summary>
	/// Tells the caller of TryInit whether the page was built or a modify-case shortcut applies;
	/// with either shortcut value no checkboxes were created.
	/// </summary>
	public enum PageChooseComponentsInitResult
	{
		Success,
		/// <summary>
		/// Returned only when every item is registered, the state is not Fragment and showAdvanced
		/// is false.
		/// </summary>
		AllProductsRegistered,
		NoRegisteredProducts
	}

	/// <summary>
	/// One selectable sub-item of a product: internal name, shown name, registration and disabled
	/// state. IsInstalled stays null until a caller sets it, and GetInstallationState reads its
	/// Value, so it must be set before a modify-case init.
	/// </summary>
	public class DxComponent
	{
		public object Tag { get; set; }
		public string Name { get { return name; } }
		public string DisplayName { get { return displayName; } }

		public bool IsChecked { get { return isChecked; } set { isChecked = value; } }
		public bool IsRegistered { get { return isRegistered; } }
		public bool? IsInstalled { get { return isInstalled; } set { isInstalled = value; } }
		public bool IsDisabled { get { return isDisabled; } }
		public string DisabledMessage { get { return disabledMessage; } }

		string name;
		string displayName;

		bool isChecked;
		bool isRegistered;
		
		bool? isInstalled = null;
		bool isDisabled;
		string disabledMessage;

		public DxComponent(string name, string displayName, bool isRegistered, bool isDisabled, string disabledMessage)
		{
			this.name = name;
			this.displayName = displayName;
			this.isRegistered = isRegistered;
			isInstalled = null;
			this.isDisabled = isDisabled;
			this.disabledMessage = disabledMessage;
		}
	}

	/// <summary>
	/// Interaction logic for PageChooseComponents.xaml
	/// </summary>
	public partial class PageChooseComponents : UserControl
	{
		#region events
		/// <summary>
		/// Raised with this as sender and null event args, so handlers cannot use the
		/// RoutedEventArgs.
		/// </summary>
		public event RoutedEventHandler onNextClick;
		public event RoutedEventHandler onAdvancedClick;

		#endregion

		#region props

		/// <summary>
		/// True when the page is in registered-only mode; CreateCheckBoxes reads this to pick which
		/// checkboxes start checked.
		/// </summary>
		public bool IsRegisterProductsChecked { get { return tbdRegister.IsChecked.Value; } }

		#endregion

		#region fields

		/// <summary>
		/// Kept from TryInit so GetResults can map checkbox states back to product and component
		/// names.
		/// </summary>
		DxProduct[] dxProducts;

		/// <summary>
		/// Keyed by display name; each checkbox stores the same string in its Tag, and every lookup
		/// by Tag depends on that match.
		/// </summary>
		Dictionary<string, DXItemFlags> dxItemsDisplayList;
		/// <summary>
		/// Only read for keys whose flags include Disabled.
		/// </summary>
		Dictionary<string, string> disabledMessages;

		// flags
		bool inButtonProcess;
		/// <summary>
		/// Shows the additional panel and sample text, and is the only way a root product checkbox
		/// becomes enabled.
		/// </summary>
		bool newInstallationVersion;

		#endregion

		#region ctor, init, check states

		/// <summary>
		/// tbdAll starts checked so "all products" is the default mode; the panel is cleared so
		/// only generated checkboxes remain.
		/// </summary>
		public PageChooseComponents()
		{
			InitializeComponent();

			wpComponents.Children.Clear();

			tbdAll.IsChecked = true;

			btnNext.Click += new RoutedEventHandler(btnNext_Click);
		}

		/// <summary>
		/// If all items are registered and showAdvanced is set, onAdvancedClick is raised but
		/// execution continues, so InitCore still builds the page unless isNoRegistered is also
		/// true. Both are true only for an empty product list.
		/// </summary>
		public PageChooseComponentsInitResult TryInit(DxProduct[] dxProducts, InstallType installType, bool showAdvanced, bool newInstallationVersion)
		{
			this.dxProducts = dxProducts;
			this.newInstallationVersion = newInstallationVersion;

			// Hidden keeps the layout space reserved, unlike Collapsed.
			this.panelAdditional.Visibility = newInstallationVersion ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

			this.textSample.Visibility = newInstallationVersion ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

			// get and fill dictionary
			MainHelper.CreateDxItemsDisplayLists(dxProducts, out dxItemsDisplayList, out disabledMessages, this.newInstallationVersion);
			
			// get installation state
			InstallationState? installationState = null;

			// Only a modify install computes a state; otherwise installationState stays null and
			// InitCore takes the fresh-install path.
			if(installType == InstallType.Modify)
			{
				bool isAllRegistered;
				bool isNoRegistered;
				installationState = GetInstallationState(dxProducts, out isAllRegistered, out isNoRegistered);

				// A Fragment state skips both shortcuts and always builds the page.
				if(installationState != InstallationState.Fragment)
				{
					if(isAllRegistered)
					{
						if(showAdvanced)
						{
							btnAdvanced_Click(this, null);
						}
						else
						{
							return PageChooseComponentsInitResult.AllProductsRegistered;
						}
					}

					if(isNoRegistered)
					{
						return PageChooseComponentsInitResult.NoRegisteredProducts;
					}
				}
			}

			InitCore(dxItemsDisplayList, disabledMessages, installationState, showAdvanced);

			return PageChooseComponentsInitResult.Success;
		}


		/// <summary>
		/// Classifies installed items. TrialAndRegister means every item is installed. RegisterOnly
		/// means all registered items are installed and no unregistered one is. Example: registered
		/// installed plus trial not installed gives RegisterOnly; a registered item not installed
		/// gives Fragment. An empty array leaves every flag true, giving TrialAndRegister with both
		/// out flags true. Requires IsInstalled and IsRegistered to be non-null.
		/// </summary>
		private InstallationState GetInstallationState(DxProduct[] dxProducts, out bool isAllRegistered, out bool isNoRegistered)
		{
			bool isInstalledAllRegister = true;
			bool isInstalledAllTrial = true;
			bool isNotInstalledTrial = true;
			isAllRegistered = true;
			isNoRegistered = true;

			foreach(DxProduct dxProduct in dxProducts)
			{
				if(dxProduct.IsSingle)
				{
					if(dxProduct.IsRegistered.Value)
					{
						isNoRegistered = false;
					}
					else
					{
						isAllRegistered = false;
					}

					SaveInstallStates(dxProduct.IsInstalled.Value, dxProduct.IsRegistered.Value, ref isInstalledAllRegister, ref isInstalledAllTrial, ref isNotInstalledTrial);
				}
				else
				{
					foreach(DxComponent dxComponenet in dxProduct.Components)
					{
						if(dxComponenet.IsRegistered)
						{
							isNoRegistered = false;
						}
						else
						{
							isAllRegistered = false;
						}

						SaveInstallStates(dxComponenet.IsInstalled.Value, dxComponenet.IsRegistered, ref isInstalledAllRegister, ref isInstalledAllTrial, ref isNotInstalledTrial);

						if(!dxComponenet.IsInstalled.Value)
						{
							if(dxComponenet.IsRegistered)
							{
								isInstalledAllRegister = false;
							}
							else
							{
								isInstalledAllTrial = false;
							}
						}
						else
						{
							if(!dxComponenet.IsRegistered)
							{
								isNotInstalledTrial = false;
							}
						}

					}

				}
			}

			if(isInstalledAllRegister)
			{
				if(isInstalledAllTrial)
				{
					return InstallationState.TrialAndRegister;
				}
				else if(isNotInstalledTrial)
				{
					return InstallationState.RegisterOnly;
				}
			}

			return InstallationState.Fragment;
		}

		/// <summary>
		/// Each flag can only be cleared: a not-installed registered item clears
		/// isInstalledAllRegister, a not-installed trial item clears isInstalledAllTrial, and an
		/// installed trial item clears isNotInstalledTrial.
		/// </summary>
		private void SaveInstallStates(bool isInstalled, bool isRegistered, ref bool isInstalledAllRegister, ref bool isInstalledAllTrial, ref bool isNotInstalledTrial)
		{
			if(!isInstalled)
			{
				if(isRegistered)
				{
					isInstalledAllRegister = false;
				}
				else
				{
					isInstalledAllTrial = false;
				}
			}
			else
			{
				if(!isRegistered)
				{
					isNotInstalledTrial = false;
				}
			}
		}
		

		/// <summary>
		/// The two whole-install states hide the product toggles and show a fixed caption.
		/// RegisterOnly selects the "all" toggle and TrialAndRegister selects the "registered"
		/// toggle. Fragment falls through to the registration-based choice, which tests
		/// isNoRegisterProducts before isAllRegister. installationState must be non-null.
		/// </summary>
		private void InitModifyCase(InstallationState? installationState, bool isNoRegisterProducts, bool isAllRegister, bool isAllRegisterDisabled)
		{
			switch(installationState.Value)
			{
				case InstallationState.RegisterOnly:

					ShowProductButtonsMode(false);
					CheckProducts(false);
					tbCaptionText.Text = InstallerUIEngine.Properties.Resources.pageChooseComponents_modify_textCaptionWithRegOnlyInstalled;

					return;

				case InstallationState.TrialAndRegister:

					ShowProductButtonsMode(false);
					CheckProducts(true);
					tbCaptionText.Text = InstallerUIEngine.Properties.Resources.pageChooseComponents_modify_textCaptionWithTrialInstalled;

					return;

				case InstallationState.Fragment:
					break;

				default:
					return;
			}
			
			if(isNoRegisterProducts)
			{
				ShowProductButtonsMode(false);
				CheckProducts(false);
				tbCaptionText.Text = InstallerUIEngine.Properties.Resources.pageChooseComponents_textCaptionWithTrialOnly;
			}
			else if(isAllRegister)
			{
				ShowProductButtonsMode(false);
				CheckProducts(true);
				tbCaptionText.Text = InstallerUIEngine.Properties.Resources.pageChooseComponents_textCaptionWithAllRegister;
			}
			else if(isAllRegisterDisabled)
			{
				ShowProductButtonsMode(false);
				CheckProducts(false);
				tbCaptionText.Text = InstallerUIEngine.Properties.Resources.pageChooseComponents_textCaptionNoneOfRegisteredAvailable;
			}
			else
			{
				ShowProductButtonsMode(true);
				CheckProducts(false);
			}
		}

		/// <summary>
		/// Tests isAllRegister first, so an empty display list, where both flags are true, gets the
		/// all-register caption here but the trial-only caption in InitModifyCase.
		/// </summary>
		private void InitInstallCase(bool isNoRegisterProducts, bool isAllRegister, bool isAllRegisterDisabled)
		{
			if(isAllRegister)
			{
				ShowProductButtonsMode(false);
				CheckProducts(true);
				tbCaptionText.Text = InstallerUIEngine.Properties.Resources.pageChooseComponents_textCaptionWithAllRegister;
			}
			else if(isNoRegisterProducts)
			{
				ShowProductButtonsMode(false);
				CheckProducts(false);
				tbCaptionText.Text = InstallerUIEngine.Properties.Resources.pageChooseComponents_textCaptionWithTrialOnly;
			}
			else if(isAllRegisterDisabled)
			{
				ShowProductButtonsMode(false);
				CheckProducts(false);
				tbCaptionText.Text = InstallerUIEngine.Properties.Resources.pageChooseComponents_textCaptionNoneOfRegisteredAvailable;
			}
			else
			{
				ShowProductButtonsMode(true);
				CheckProducts(false);
			}
		}

		/// <summary>
		/// Checkboxes follow the dictionary's enumeration order, and productCheckBox_Checked relies
		/// on each root's components following it. Handlers are attached before
		/// CheckUncheckComponents runs, so root cascades fire during it. Because that loop goes in
		/// panel order, each later child is then set again by the loop itself.
		/// </summary>
		private void CreateCheckBoxes(Dictionary<string, DXItemFlags> dxItemsDisplayList)
		{
			foreach(string displayName in dxItemsDisplayList.Keys)
			{
				string checkBoxContent = GetCheckBoxContent(displayName, true);

				bool isDisabled = (dxItemsDisplayList[displayName] & DXItemFlags.Disabled) == DXItemFlags.Disabled;
				string disabledMessage = string.Empty;
				if(isDisabled)
				{
					disabledMessage = disabledMessages[displayName];
				}

				// Outside the new installation version, and for disabled roots, every checkbox is
				// created disabled.
				bool isRootItem = newInstallationVersion && (dxItemsDisplayList[displayName] & DXItemFlags.RootProduct) == DXItemFlags.RootProduct && !isDisabled;

				wpComponents.Children.Add(CreateComponentCheckBox(displayName, checkBoxContent, isDisabled, disabledMessage, isRootItem));
			}

			CheckUncheckComponents(IsRegisterProductsChecked);
		}

		/// <summary>
		/// Picks the caption and toggle mode before the checkboxes exist; CreateCheckBoxes then
		/// reads that mode back through IsRegisterProductsChecked. Clearing first keeps a repeated
		/// init from duplicating checkboxes.
		/// </summary>
		private void InitCore(Dictionary<string, DXItemFlags> dxItemsDisplayList, Dictionary<string, string> dxItemsDisabledMessages, InstallationState? installationState, bool showAdvanced)
		{
			btnAdvanced.Visibility = showAdvanced ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

			wpComponents.Children.Clear();

			bool isNoRegisterProducts = true;
			bool isAllRegister = true; // depends of isNoRegisterProducts
			bool hasDisabled = false;
			bool isAllRegisterDisabled = true;		// depends of isAllRegister and isNoRegisterProducts

			// check for state
			foreach(KeyValuePair<string, DXItemFlags> keyVal in dxItemsDisplayList)
			{
				if(!hasDisabled && ((keyVal.Value & DXItemFlags.Disabled) == DXItemFlags.Disabled))
				{
					hasDisabled = true;
				}

				// isAllRegisterDisabled survives only if no item is both Registered and enabled.
				// Example: A (Registered|Disabled) and B (no flags) leave isNoRegisterProducts and
				// isAllRegister false and isAllRegisterDisabled true, giving the "none of
				// registered available" caption.
				if(isAllRegisterDisabled && (keyVal.Value & DXItemFlags.Registered) == DXItemFlags.Registered && (keyVal.Value & DXItemFlags.Disabled) != DXItemFlags.Disabled)
				{
					isAllRegisterDisabled = false;
				}

				// Once both flags are false no later item can change them, so the test is skipped.
				if(isNoRegisterProducts || isAllRegister)
				{
					if((keyVal.Value & DXItemFlags.Registered) == DXItemFlags.Registered)
					{
						isNoRegisterProducts = false;
					}
					else
					{
						isAllRegister = false;
					}
				}
			}

			// With no registered items, "all registered are disabled" would be vacuously true, so
			// it is forced off.
			if(isNoRegisterProducts)
			{
				isAllRegisterDisabled = false;
			}

			if(!hasDisabled)
			{
				tbDisabledMessage.Visibility = Visibility.Hidden;
			}

			if(installationState != null)
			{
				InitModifyCase(installationState, isNoRegisterProducts, isAllRegister, isAllRegisterDisabled);
			}
			else
			{
				InitInstallCase(isNoRegisterProducts, isAllRegister, isAllRegisterDisabled);
			}

			// create checkBoxes
			CreateCheckBoxes(dxItemsDisplayList);
		}

		

		/// <summary>
		/// Only an unchecked, disabled item gets a marker, so "Foo" becomes "Foo*". Checked items
		/// return before the dictionary lookup.
		/// </summary>
		private string GetCheckBoxContent(string name, bool isChecked)
		{
			string content = name;

			if(isChecked)
			{
				return content;
			}

			if((dxItemsDisplayList[name] & DXItemFlags.Disabled) == DXItemFlags.Disabled)
			{
				content += "*";
			}

			return content;
		}

		/// <summary>
		/// True turns on tbdRegister and false turns on tbdAll; the other toggle is not cleared
		/// here.
		/// </summary>
		private void CheckProducts(bool isRegisterOnly)
		{
			if(isRegisterOnly)
			{
				tbdRegister.IsChecked = true;
			}
			else
			{
				tbdAll.IsChecked = true;
			}
		}

		private void ShowProductButtonsMode(bool isShowButtons)
		{
			gridButtonsCaption.Visibility = isShowButtons ? Visibility.Visible : Visibility.Hidden;
			gridTextCaption.Visibility = isShowButtons ? Visibility.Hidden : Visibility.Visible;
		}

		/// <summary>
		/// A checkbox is unchecked, silver and normal weight if it is disabled, or if
		/// registered-only mode is on and it lacks Registered. Otherwise it is checked, orange and
		/// bold. Brushes come from the first merged resource dictionary.
		/// </summary>
		private void CheckUncheckComponents(bool isRegiserOnly)
		{
			foreach(CheckBox componentCheckBox in wpComponents.Children)
			{
				if((isRegiserOnly && (dxItemsDisplayList[(string)componentCheckBox.Tag] & DXItemFlags.Registered) != DXItemFlags.Registered)
					|| (dxItemsDisplayList[(string)componentCheckBox.Tag] & DXItemFlags.Disabled) == DXItemFlags.Disabled)
				{
					componentCheckBox.Content = GetCheckBoxContent((string)componentCheckBox.Tag, false);
					componentCheckBox.IsChecked = false;

					componentCheckBox.Foreground = (Brush)Resources.MergedDictionaries[0]["ColorSilverUnchecked"];
					componentCheckBox.FontWeight = FontWeights.Normal;
				}

				else
				{
					componentCheckBox.Content = GetCheckBoxContent((string)componentCheckBox.Tag, true);
					componentCheckBox.IsChecked = true;

					componentCheckBox.Foreground = (Brush)Resources.MergedDictionaries[0]["ColorOrangeCheckBox"];
					componentCheckBox.FontWeight = FontWeights.Bold;
				}

			}

		}

		/// <summary>
		/// Tag carries the display-name key. Non-root items are disabled and indented 6 units.
		/// ToolTipService lets the disabled-reason tooltip show on a disabled checkbox. Checked and
		/// Unchecked share one handler.
		/// </summary>
		private CheckBox CreateComponentCheckBox(string name, string content, bool isDisabled, string disabledMessage, bool isRootItem)
		{
			CheckBox cb = new CheckBox(); 

			cb.Tag = name;
			cb.Style = (Style)Resources.MergedDictionaries[0]["SmallCheckBoxStyle"];
			cb.Content = content;
			cb.Margin = new Thickness(isRootItem ? 0 : 6, 0, 0, 10);
			cb.IsEnabled = isRootItem;

			if(isDisabled)
			{
				cb.ToolTip = disabledMessage;

				ToolTipService.SetShowOnDisabled(cb, true);
				ToolTipService.SetIsEnabled(cb, true);
			}

			cb.Checked += new RoutedEventHandler(productCheckBox_Checked);
			cb.Unchecked += new RoutedEventHandler(productCheckBox_Checked);

			return cb;
		}

		/// <summary>
		/// Only a root checkbox cascades. It copies its state to every following checkbox until the
		/// next root, forcing disabled ones to false. Example: for the order RootA, a1, a2, RootB,
		/// b1, unchecking RootA unchecks a1 and a2 and stops at RootB.
		/// </summary>
		private void productCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			bool isChecked = cb.IsChecked.Value;

			if((dxItemsDisplayList[((string)cb.Tag)] & DXItemFlags.RootProduct) != DXItemFlags.RootProduct)
			{
				return;
			}

			bool isNext = false;

			foreach(CheckBox component in wpComponents.Children)
			{
				if(isNext)
				{
					if((dxItemsDisplayList[((string)component.Tag)] & DXItemFlags.RootProduct) == DXItemFlags.RootProduct)
					{
						return;
					}

					bool isComponentDisabled = (dxItemsDisplayList[((string)component.Tag)] & DXItemFlags.Disabled) == DXItemFlags.Disabled;
					component.IsChecked = isComponentDisabled ? false : isChecked;
				}

				if(component == cb)
				{
					isNext = true;
				}
			}

		}

		#endregion


		#region controls handlers

		private void btnNext_Click(object sender, RoutedEventArgs e)
		{
			if(onNextClick != null)
			{
				onNextClick(this, null);
			}
		}

		/// <summary>
		/// Handles both mode toggles by sender. A toggle reporting itself unchecked is set back to
		/// checked, so one mode always stays selected. Turning one on clears the other and
		/// re-applies the checkbox pattern.
		/// </summary>
		private void tbdAll_Checked(object sender, RoutedEventArgs e)
		{
			if(inButtonProcess)
			{
				return;
			}

			inButtonProcess = true;

			System.Windows.Controls.Primitives.ToggleButton tb = (System.Windows.Controls.Primitives.ToggleButton)sender;

			if(!tb.IsChecked.Value)
			{
				tb.IsChecked = true;
			}
			else if(tb == tbdAll)
			{
				tbdRegister.IsChecked = false;

				CheckUncheckComponents(false);
			}
			else
			{
				tbdAll.IsChecked = false;
 
				CheckUncheckComponents(true);
			}

			inButtonProcess = false;
		}
		#endregion

		#region public

		/// <summary>
		/// Disabled products are skipped. A single product uses its own checkbox. For a
		/// multi-component product, a component without its own checkbox inherits the product's
		/// checkbox. Example: components c1 and c2 with only c1 checked adds c1 to
		/// componentsToInstall and nothing to productsToInstall; both checked adds just the product
		/// name. A product with no components counts as fully checked.
		/// </summary>
		public void GetResults(
			out List<string> productsToInstall,
			out List<string> componentsToInstall,
			out bool demos, out bool sources)
		{
			demos = cbDemos.IsChecked.Value;
			sources = cbSources.IsChecked.Value;
			productsToInstall = new List<string>();
			componentsToInstall = new List<string>();

			Dictionary<string, bool> checkBoxChecked = new Dictionary<string, bool>();
			foreach(CheckBox checkBox in wpComponents.Children)
			{
				string disaplyName = (string)checkBox.Tag;
				checkBoxChecked[disaplyName] = checkBox.IsChecked.Value;
			}

			foreach(DxProduct dxProduct in dxProducts)
			{
				if(dxProduct.IsDisabled)
				{
					continue;
				}

				if(dxProduct.IsSingle)
				{
					if(checkBoxChecked[dxProduct.DisplayName])
					{
						productsToInstall.Add(dxProduct.Name);
					}
				}
				else
				{
					bool isFullProductInstall = true;
					List<string> subComponentsToInstsall = new List<string>();

					foreach(DxComponent component in dxProduct.Components)
					{
						bool isCompontentChecked = checkBoxChecked.ContainsKey(component.DisplayName) ? checkBoxChecked[component.DisplayName] : checkBoxChecked[dxProduct.DisplayName];
						if(isCompontentChecked)
						{
							subComponentsToInstsall.Add(component.Name);
						}
						else
						{
							isFullProductInstall = false;
						}
					}

					if(isFullProductInstall)
					{
						productsToInstall.Add(dxProduct.Name);
					}
					else
					{
						componentsToInstall.AddRange(subComponentsToInstsall);
						subComponentsToInstsall.Clear();
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Also called from TryInit with a null event argument; it only raises onAdvancedClick.
		/// </summary>
		private void btnAdvanced_Click(object sender, RoutedEventArgs e)
		{
			if(onAdvancedClick != null)
			{
				onAdvancedClick(this, null);
			}
		}




	}
}
