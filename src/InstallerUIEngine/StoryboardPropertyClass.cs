/*
 * Registers Storyboard-typed dependency properties whose coerce step stores a clone of each
 * assigned storyboard, not the instance passed in.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace InstallerUIEngine
{
    public static class StoryboardPropertyClass
    {
        public static DependencyProperty Register(string name, Type ownerType, object defaultValue)
        {
            return Register(name, ownerType, defaultValue, null);
        }

        public static DependencyProperty Register(string name, Type ownerType, object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            return DependencyProperty.Register(name, typeof (Storyboard), ownerType,
                new PropertyMetadata(defaultValue, propertyChangedCallback, CoerceStoryboard));
        }

        /// <summary>
        /// Clone gives the element its own modifiable copy, so a storyboard shared from resources
        /// is not changed through this property; null stays null.
        /// </summary>
        private static object CoerceStoryboard(DependencyObject d, object source)
        {
            var storyboard = ((Storyboard) source);
            return storyboard != null ? storyboard.Clone() : null;
        }
    }
}
