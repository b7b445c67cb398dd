/*
 * A Viewbox loading indicator whose visibility follows AnimationEnabled. Enabling starts the
 * "sbwbLoading" storyboard from the control's resources and shows the control; disabling stops the
 * storyboard and hides the control. Fill is copied onto the element named mp. Both dependency
 * properties go through their CLR setters: each change callback calls the setter, which applies
 * the side effect and sets the value again. Setting the same value a second time raises no further
 * change, which ends the loop.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace InstallerWPFUI
{
    public partial class ViewboxLoading : Viewbox
    {
        Storyboard sbLoading;

        public ViewboxLoading()
        {
            InitializeComponent();
            this.sbLoading = (Storyboard)this.Resources["sbwbLoading"];
            // Starts hidden to match AnimationEnabled's default of false.
            this.Visibility = Visibility.Hidden;
        }

        public static readonly DependencyProperty FillProperty =
           DependencyProperty.Register("Fill",
                                       typeof(Brush),
                                       typeof(ViewboxLoading),
                                       new PropertyMetadata(OnFillPropertyChanged));

        public static readonly DependencyProperty AnimationEnabledProperty =
           DependencyProperty.Register("AnimationEnabled",
                                       typeof(bool),
                                       typeof(ViewboxLoading),
                                       new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAnimationEnabledChanged));


        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set
            {
                // mp is an element named in the control's XAML; it receives the brush before the
                // property value is stored.
                mp.Fill = value;
                SetValue(FillProperty, value);
            }
        }

        static void OnFillPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ViewboxLoading).Fill = (Brush)e.NewValue;
        }

        static void OnAnimationEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ViewboxLoading).AnimationEnabled = (bool)e.NewValue;
        }

        public bool AnimationEnabled
        {
            get { return (bool)GetValue(AnimationEnabledProperty); }
            set
            {
                ChangeAnimation(value);
                SetValue(AnimationEnabledProperty, value);
            }
        }

        void ChangeAnimation(bool enabled)
        {
            if (enabled)
            {
                // The storyboard is used here without a null check, so enabling needs the resource
                // lookup in the constructor to have found it; the disable branch tolerates null.
                sbLoading.Begin();
                this.Visibility = Visibility.Visible;
            }
            else
            {
                if (sbLoading != null)
                {
                    sbLoading.Stop();
                }
                // Hidden rather than Collapsed, so the control keeps its layout space while not
                // animating.
                this.Visibility = Visibility.Hidden;
            }
        }

    }
}
