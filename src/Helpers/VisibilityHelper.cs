/*
 * Provides an attached nullable-bool IsVisible property that fades a FrameworkElement's opacity in
 * or out over 150 ms. SetIsVisible also sets IsEnabled to the same value and logs it before
 * storing the property. The change callback animates only when the property already held a value;
 * on the first assignment it sets opacity straight to 1 or 0. In both cases it switches hit
 * testing on or off. GetStoryboard builds the one-off storyboard that the callback starts.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Helpers
{
    public static class VisibilityHelper
    {
        /// <summary>
        /// 150 milliseconds, the length of every fade in either direction.
        /// </summary>
        private static readonly TimeSpan Time = new TimeSpan(0, 0, 0, 0, 150);

        static VisibilityHelper()
        {
            var ownerType = typeof(VisibilityHelper);

            // The default is null, so the first real assignment sees no old value and skips the
            // animation.
            IsVisibleProperty = DependencyProperty.RegisterAttached(
                "IsVisible",
                typeof(bool?),
                ownerType,
                new PropertyMetadata(null, OnIsVisibleChanged)
            );
        }

        public static readonly DependencyProperty IsVisibleProperty;
        public static bool GetIsVisible(FrameworkElement d)
        {
            // An unset (null) value reads as false.
            return (bool?)d.GetValue(IsVisibleProperty) ?? false;
        }
        public static void SetIsVisible(FrameworkElement d, bool v)
        {
            InstallerUIEngine.Log.Write("SetIsVisible: IsEnabled=" + v);
            // IsEnabled is written on every call, even when the stored value is unchanged and the
            // change callback does not fire.
            d.IsEnabled = v;
            d.SetValue(IsVisibleProperty, v);
        }

        private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var oldValue = (bool?)e.OldValue;
            var newValue = (bool?)e.NewValue;

            // Clearing the value to null leaves opacity and hit testing as they are.
            if (!newValue.HasValue)
                return;

            bool isOldValueSet = oldValue.HasValue;

            var target = (FrameworkElement)d;

            // doing fade in
            if (newValue.Value)
            {
                // A fade runs only on a change from a known state; an element going from null to
                // true just appears at full opacity instead of fading in on load.
                if (isOldValueSet)
                {
                    var sb = GetStoryboard(target, true);
                    sb.Begin();
                }
                else
                    target.Opacity = 1;

                target.IsHitTestVisible = true;
            }
            else
            {
                if (isOldValueSet)
                {
                    var sb = GetStoryboard(target, false);
                    sb.Begin();
                }
                else
                    target.Opacity = 0;
                target.IsHitTestVisible = false;
            }
        }

        public static Storyboard GetStoryboard(FrameworkElement target, bool isFadeIn)
        {
            // The fade starts from the current opacity, so an interrupted fade continues from
            // where it stopped. A fade-in holds its end value; a fade-out uses FillBehavior.Stop,
            // which would let opacity fall back to its base value.
            var da = new DoubleAnimation(target.Opacity, isFadeIn ? 1 : 0, Time, isFadeIn ? FillBehavior.HoldEnd : FillBehavior.Stop);
            Storyboard.SetTargetProperty(da, new PropertyPath("Opacity"));

            var sb = new Storyboard();
            sb.Children.Add(da);

            EventHandler completed = null;
            // The handler unsubscribes itself, stops the storyboard and detaches its target, then
            // writes the final opacity as a local value; without that write a fade-out would jump
            // back to its earlier opacity once stopped.
            completed = (s, e) =>
            {
                sb.Completed -= completed;
                // clean storyboard
                sb.Stop();
                Storyboard.SetTarget(sb, null);

                target.Opacity = isFadeIn ? 1 : 0;
            };
            sb.Completed += completed;

            // set target
            Storyboard.SetTarget(sb, target);

            return sb;
        }


    }
}
