/*
 * Update-offer page: Init fills in the caption, the version text and the "what's new" link, and
 * the update button raises onUpdateClick with null arguments. The window keeps the silver close
 * button for this page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using InstallerUIEngine;

namespace InstallerWPFUI
{
    /// <summary>
    /// Interaction logic for PageUpdate.xaml
    /// </summary>
    public partial class PageUpdate : UserControl, InstallerUIEngine.IPageWithCustomCloseButton
    {
        public event RoutedEventHandler onUpdateClick;

        public PageUpdate()
        {
            InitializeComponent();
        }

        public void Init(string caption, string versionString, string whatsNewLink)
        {
            tbCaption.Text = caption;
            tbVersion.Text = " " + versionString;
                         
            // The Uri constructor throws for a null or relative string, so whatsNewLink must be an
            // absolute URI.
            linkWhatsNew.NavigateUri = new Uri(whatsNewLink);
        }
                
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (this.onUpdateClick != null)
                this.onUpdateClick(this, null);
        }

        public CloseButtonStyle GetCloseButtonStyle()
        {
           return CloseButtonStyle.Silver;
        }
    }
}
