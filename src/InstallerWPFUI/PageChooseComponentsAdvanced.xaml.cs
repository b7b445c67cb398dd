/*
 * A product-picker page. Init builds one toggle button per product in gridProducts and uses
 * smaller cells when there are more than six. It also sets the sources and demos buttons and hides
 * Next whenever no product toggle is checked. GetCheckedItems maps toggles back to productNames by
 * index, so the panel's children must stay in productNames order. Init must run before
 * GetCheckedItems.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using InstallerUIEngine;

namespace InstallerWPFUI
{
	/// <summary>
	/// Interaction logic for PageChooseComponentsAdvanced.xaml
	/// </summary>
	public partial class PageChooseComponentsAdvanced : UserControl
	{
		public event RoutedEventHandler onNextClick;

		public PageChooseComponentsAdvanced()
		{
			InitializeComponent();

			productButtonSize = new Size(190, 100);
		}

		const int maxProductCount = 8;
		string[] productNames;
		Size productButtonSize;

		public void Init(string[] productNames, string[] productDisplayNames, bool[] productCheckStates, bool[] productEnabledStates, bool? isSourcesChecked, bool isDemosChecked)
		{
			// More than eight products throws instead of laying out an overfull grid.
			if(productNames.Length > maxProductCount)
			{
				throw new InvalidOperationException("maxProductCount = " + maxProductCount);
			}

			// Seven or eight products use 160x85 buttons in 170x95 cells; otherwise 190x100 in
			// 200x110, leaving a 10-unit gap either way.
			if(productNames.Length > 6)
			{
				productButtonSize = new Size(160, 85);
				gridProducts.ItemWidth = 170;
				gridProducts.ItemHeight = 95;
			}
			else
			{
				productButtonSize = new Size(190, 100);
				gridProducts.ItemWidth = 200;
				gridProducts.ItemHeight = 110;
			}

			this.productNames = productNames;

			gridProducts.Children.Clear();

			for(int i = 0; i < productNames.Length; i++)
			{
				System.Windows.Controls.Primitives.ToggleButton tb = new System.Windows.Controls.Primitives.ToggleButton();
				TextBlock textBlock = new TextBlock();
				textBlock.TextWrapping = TextWrapping.Wrap;
				textBlock.Text = productDisplayNames[i];
				textBlock.TextAlignment = TextAlignment.Center;
				tb.Content = textBlock;
				((TextBlock)tb.Content).TextWrapping = TextWrapping.Wrap;
				tb.IsChecked = productCheckStates[i];
				tb.IsEnabled = productEnabledStates[i];
				tb.Click += new RoutedEventHandler(ToggleButton_Click);
				tb.Style = (Style)Resources.MergedDictionaries[0]["productButtonStyle"];

				tb.Width = productButtonSize.Width;
				tb.Height = productButtonSize.Height;

				gridProducts.Children.Add(tb);
			}

			btnSources.Width = productButtonSize.Width;
			btnSources.Height = productButtonSize.Height;

			// A null sources state hides the button and reports it as unchecked.
			if(isSourcesChecked != null)
			{
				btnSources.IsChecked = isSourcesChecked;
				btnSources.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				btnSources.IsChecked = false;
				btnSources.Visibility = System.Windows.Visibility.Hidden;
			}

			CheckNextVisible();

			btnDemos.Width = productButtonSize.Width;
			btnDemos.Height = productButtonSize.Height;

			btnDemos.IsChecked = isDemosChecked;
		}

		public void GetCheckedItems(out List<string> checkedProducts, out bool isSourcesChecked, out bool isDemosChecked)
		{
			checkedProducts = new List<string>();

			for(int i = 0; i < productNames.Length; i++)
			{
				System.Windows.Controls.Primitives.ToggleButton tbtn = (System.Windows.Controls.Primitives.ToggleButton)gridProducts.Children[i];
				if(tbtn.Visibility == Visibility.Visible)
				{
					if(tbtn.IsChecked.Value)
					{
						checkedProducts.Add(productNames[i]);
					}
				}
			}

			isSourcesChecked = btnSources.IsChecked.Value;
			isDemosChecked = btnDemos.IsChecked.Value;
		}

		private void btnNext_Click(object sender, RoutedEventArgs e)
		{
			if(onNextClick != null)
			{
				onNextClick(this, null);
			}
		}

		

		#region togglebuttons

		/// <summary>
		/// Starts false, so a first call with a product checked leaves btnNext as it is. btnNext is
		/// shown again only after a call that found every toggle unchecked.
		/// </summary>
		bool isAllUnchecked;
		private void ToggleButton_Click(object sender, RoutedEventArgs e)
		{
			CheckNextVisible();
		}

		/// <summary>
		/// Any single checked toggle is enough to keep Next visible; the loop returns on the first
		/// one found.
		/// </summary>
		private void CheckNextVisible()
		{
			for(int i = 0; i < gridProducts.Children.Count; i++)
			{
				System.Windows.Controls.Primitives.ToggleButton tbtn = (System.Windows.Controls.Primitives.ToggleButton)gridProducts.Children[i];
				if(tbtn.IsChecked.Value)
				{
					if(isAllUnchecked)
					{
						isAllUnchecked = false;
						VisibilityHelper.SetIsVisible(this.btnNext, true);
					}
					return;
				}
			}

			isAllUnchecked = true;
			VisibilityHelper.SetIsVisible(this.btnNext, false);
		}

		#endregion



	}
}
