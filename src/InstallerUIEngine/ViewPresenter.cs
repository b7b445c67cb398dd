using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace InstallerUIEngine
{
    /// <summary>
    /// Presents the current page; when content changes it plays the storyboard resource named by
    /// Storyboard, if there is one.
    /// </summary>
    public class ViewPresenter : ContentControl
    {
        public string Storyboard { get; set; }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            var storyboard = string.IsNullOrEmpty(Storyboard) ? null : TryFindResource(Storyboard) as Storyboard;
            if (storyboard != null)
                storyboard.Begin(this);
        }
    }
}
