/*
 * Fades FrameworkElements in and out through a nullable bool attached property. SetIsVisible also
 * sets IsEnabled and then the property, whose change callback snaps opacity on the first
 * assignment or runs an opacity storyboard on later ones, switching hit testing either way. Each
 * storyboard's completion handler unhooks itself, stops the animation and writes the final opacity
 * as a local value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace InstallerUIEngine
{
    /// <summary>
    /// Provides support for animating visibility : WITH a fade animation
    /// </summary>
    public static class VisibilityHelper
    {
        
        /// <summary>
        /// Fade duration shared by fade-in and fade-out.
        /// </summary>
        private static readonly TimeSpan Time = TimeSpan.FromMilliseconds(150);

        /// <summary>
        /// Indicates if an element's visibility property is set to true
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible",
                                                typeof(bool?),
                                                typeof(VisibilityHelper),
                                                new PropertyMetadata(null, RaiseIsVisibleChanged));

        /// <summary>
        /// Gets the IsVisible property
        /// </summary>
        public static bool GetIsVisible(FrameworkElement d)
        {
            // An unset (null) value reads as false.
            return (bool?)d.GetValue(IsVisibleProperty) ?? false;
        }

        /// <summary>
        /// Sets the IsVisible property
        /// </summary>
        public static void SetIsVisible(this FrameworkElement d, bool v)
        {
            // Enabled state is changed before the property, so it is already set when the change
            // callback runs.
            d.IsEnabled = v;
            d.SetValue(IsVisibleProperty, v);
        }
        
        /// <summary>
        /// Sets the element's visibility as a storyboard
        /// </summary>
        private static void RaiseIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            bool? oldV = (bool?)e.OldValue;
            bool? newV = (bool?)e.NewValue;
            // A null old value marks the first assignment, so opacity is set at once without a
            // fade, e.g. an element first set to false starts fully transparent.
            var isAlreadySet = oldV.HasValue;
            // Clearing back to null leaves opacity and hit testing untouched.
            if (!newV.HasValue)
                return;

            var el = (FrameworkElement)d;

            if (newV.Value)
            {
                if (isAlreadySet)
                {
                    Storyboard storyboard = GetStoryboard(el, true);
                    storyboard.Begin();
                }
                else
                {
                    el.Opacity = 1;
                }
                // Hit testing switches immediately rather than after the fade finishes.
                el.IsHitTestVisible = true;
            }
            else
            {
                if (isAlreadySet)
                {
                    Storyboard storyboard = GetStoryboard(el, false);
                    storyboard.Begin();
                }
                else
                {
                    el.Opacity = 0;
                }
                // Clicks are blocked at once even while the element is still fading out.
                el.IsHitTestVisible = false;
            }
        }

        /// <summary>
        /// Builds a storyboard that applies a "fade in" or "fade out" animation
        /// </summary>
        public static Storyboard GetStoryboard(FrameworkElement target, bool isFadeIn)
        {
            // Starting from the current opacity lets a reversal mid-fade continue smoothly from
            // where it is.
            DoubleAnimation fadeAnimation = new DoubleAnimation(
                    target.Opacity,
                    isFadeIn ? 1 : 0,
                    Time,
                    isFadeIn ? FillBehavior.HoldEnd : FillBehavior.Stop);

            Storyboard.SetTargetProperty(fadeAnimation, new PropertyPath(Control.OpacityProperty));

            var sb = new Storyboard();
            sb.Children.Add(fadeAnimation);

            EventHandler completed = null;
            completed = delegate
            {
                sb.Completed -= completed;
                // Stopping drops the animated value, so the next lines write the end opacity as a
                // plain local value that later animations start from.
                sb.Stop();
                Storyboard.SetTarget(sb, null);

                target.Opacity = isFadeIn ? 1 : 0;
            };

            sb.Completed += completed;

            Storyboard.SetTarget(sb, target);
            return sb;
        }
    }
}
