/*
 * Shows a hover popup describing a product, built from a title, a description and an optional list
 * of included items. Requests to show or hide go through a single-shot 500 ms dispatcher timer,
 * and the latest request wins. While the popup is open, a second timer ticks every 20 ms to
 * crossfade between contents, tween the popup's height and ease the popup toward the mouse.
 * Content grids and their measured heights are cached. When the object is constructed as disabled,
 * no popup is created and every public method returns at once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.Diagnostics;
using Helpers;

namespace InstallerWPFUI
{
    public class PopupProcessor : IPopupProcessor
    {
        /// <summary>
        /// Combined with the divisor 1.3 in the tick handler, a full fade takes 300 × 1.3 = 390 ms.
        /// </summary>
        const int contentChangeTime = 300;
        const int contentChangeStep = 20;
        const double heightIndent = 66;
        const int popupInterval = 500;//ms
        /// <summary>
        /// Starting progress for content that replaces fully visible content; because it is
        /// negative, the new content stays hidden for about 0.3 × 390 = 117 ms.
        /// </summary>
        const double minOp = -0.3;

        Popup popup;
        /// <summary>
        /// Grids are cached by title, so a repeated title reuses the first grid even if its
        /// description or includes differ.
        /// </summary>
        Canvas canvasMetering; Dictionary<string, Grid> popupContents = new Dictionary<string, Grid>();
        TextBlock textInfo;
        Stopwatch changeContentStopwatch = new Stopwatch();
        IWindowWithMousePosition owner;
        bool isDisabled;
        double targetHeight, heightStep;
        Grid popupContent;
        DispatcherTimer popupTimer;
        Dictionary<Panel, double> contentAndHeight = new Dictionary<Panel, double>();
        System.Windows.SetterBaseCollection titleStyleSetters;

        /// <summary>
        /// Fade-in progress of the newest content; it can start below 0, and reaching 1 ends the
        /// transition.
        /// </summary>
        double currentOp;
        DispatcherTimer contentTimer;
        bool onStartShow = true;
		Point startPosition = new Point();
		/// <summary>
		/// Device transform of the owner window, used to turn the 15,15 cursor offset into device
		/// units.
		/// </summary>
		Matrix currentMonitor = Matrix.Identity;


		public PopupProcessor(IWindowWithMousePosition owner, bool isDisabled, Style titleStyle)
		{
			this.owner = owner;
			this.isDisabled = isDisabled;
			titleStyleSetters = titleStyle.Setters;
			// When disabled, the popup and both timers stay null, which is why every public method
			// checks isDisabled and popup.
			if(isDisabled)
				return;
			StartPopup();
		}
		void StartPopup()
		{
			popup = CreatePopup(out popupContent, out canvasMetering);
			popupTimer = new DispatcherTimer();
			popupTimer.Interval = TimeSpan.FromMilliseconds(popupInterval);
			popupTimer.Tick += pupupTimer_Elapsed;
			contentTimer = new DispatcherTimer(DispatcherPriority.Render);
			contentTimer.Interval = TimeSpan.FromMilliseconds(contentChangeStep);
			contentTimer.Tick += contentTimer_Elapsed;
		}
        Grid GetPopupContent(string title, string description, string[] includes)
        {
            if (popupContents.ContainsKey(title))
                return popupContents[title];
            var grid = new Grid() { Width = 500 };
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
            grid.Margin = new Thickness(30);

            var textTitle = new TextBlock();
            textTitle.Text = title;
            textTitle.TextWrapping = TextWrapping.Wrap;
            // Every entry must be a Setter, because any other SetterBase in the title style makes
            // this cast throw. Foreground is set afterwards, so it overrides any Foreground in the
            // style.
            foreach (var setterAbstract in titleStyleSetters)
            {
                var setter = (Setter)setterAbstract;
                textTitle.SetValue(setter.Property, setter.Value);
            }
            textTitle.Foreground = MainHelper.GetBrush("#828282");

            var textDescription = new TextBlock();
            textDescription.Text = description;
            textDescription.TextWrapping = TextWrapping.Wrap;
            textDescription.Margin = new Thickness(0, 6, 0, 0);

            var panelList = new StackPanel();

            var textIncludes = new TextBlock();
            textIncludes.Foreground = MainHelper.GetBrush("#828282");
            textIncludes.Margin = new Thickness(0, 6, 0, 0);
            textIncludes.Text = "SUITE INCLUDES";
            panelList.Children.Add(textIncludes);
            
            grid.Children.Add(textTitle);
            grid.Children.Add(textDescription);
            Grid.SetRow(textDescription, 1);

            // With no includes, the header is collapsed and the list panel is never added, so row
            // 2 stays empty.
            if (includes == null || includes.Length == 0)
                textIncludes.Visibility = Visibility.Collapsed;
            else
            {
                var panelButton = new StackPanel() { Orientation = Orientation.Horizontal };
                var panelLeft = new StackPanel() { Margin = new Thickness(0, 0, 16, 0) };
                var panelRight = new StackPanel() { Margin = new Thickness(16, 0, 0, 0) };
                textIncludes.Visibility = Visibility.Visible;
                // Left gets the first half rounded up, so it holds the extra item: with 5
                // includes, 3 go left and 2 right; with 2, one goes each way.
                var itemsInLeft = (includes.Length + 1) / 2;
                for (int i = 0; i < includes.Length; i++)
                {
                    var panelItem = i >= itemsInLeft ? panelRight : panelLeft;
                    var textItem = new TextBlock(new Run(includes[i]));
                    panelItem.Children.Add(textItem);
                }
                panelButton.Children.Add(panelLeft);
                panelButton.Children.Add(panelRight);
                panelList.Children.Add(panelButton);

                grid.Children.Add(panelList);
                Grid.SetRow(panelList, 2);
            }
            popupContents[title] = grid;
            return popupContents[title];
        }
        Popup CreatePopup(out Grid popupContent, out Canvas canvasMetering)
        {
            // PlacementMode.Mouse anchors the popup at the cursor when it opens, so the offsets
            // set later move it relative to that point.
            var popup = new Popup();
            popup.AllowsTransparency = true;
            popup.Placement = PlacementMode.Mouse;
            popup.SnapsToDevicePixels = true;

            var popupBorder = new Border();
            popupBorder.BorderThickness = new Thickness(1);
            popupBorder.BorderBrush = MainHelper.GetBrush("#828282");
            popupBorder.Background = Brushes.White;
            popup.Child = popupBorder;
            var popupGrid = new Grid();

            // A new grid waits in this collapsed canvas until its Loaded event, when its height is
            // read.
            canvasMetering = new Canvas();
            canvasMetering.Visibility = Visibility.Collapsed;
            popupGrid.Children.Add(canvasMetering);

            popupContent = new Grid();
            popupGrid.Children.Add(popupContent);
            popupBorder.Child = popupGrid;

            textInfo = new TextBlock();
            popupGrid.Children.Add(textInfo);

            popup.Closed += popup_Closed;
            return popup;
        }

        /// <summary>
        /// Closing stops the animation and empties the content, so the next content takes the
        /// no-children branch of ShowNewContent and appears without a fade.
        /// </summary>
        void popup_Closed(object sender, EventArgs e)
        {
            contentTimer.Stop();
            popupContent.Children.Clear();
        }
        /// <summary>
        /// Ends a transition by removing every older child and snapping the newest child's opacity
        /// and the border height to their final values.
        /// </summary>
        void FinishChangeContent()
        {
            while (popupContent.Children.Count > 1)
                popupContent.Children.RemoveAt(0);
            popupContent.Children[0].Opacity = 1;
            ((Border)popup.Child).Height = targetHeight;
        }
        void contentTimer_Elapsed(object sender, EventArgs e)
        {
            try
            {
                if (popupContent.Children.Count == 0)
                    return;
                // Fade speed uses the time since the previous tick, so irregular ticks do not
                // change the speed.
                var elapsed = changeContentStopwatch.Elapsed.TotalMilliseconds;
                changeContentStopwatch.Reset();
                changeContentStopwatch.Start();

                // Walks backwards over the older children and skips the newest, which is last, so
                // RemoveAt does not shift indexes still to be visited; each child loses 1/390 of
                // opacity per ms.
                for (int i = popupContent.Children.Count - 2; i >= 0; i--)
                {
                    var op = popupContent.Children[i].Opacity - (elapsed / contentChangeTime) / 1.3;
                    if (op <= 0)
                        popupContent.Children.RemoveAt(i);
                    else
                        popupContent.Children[i].Opacity = op;
                }

                // The newest child's progress grows at the same rate; while it is at or below 0,
                // that child keeps its previous opacity.
                currentOp += (elapsed / contentChangeTime) / 1.3;
                if (currentOp >= 1)
                    FinishChangeContent();
                else
                {
                    if(currentOp > 0)
                        popupContent.Children[popupContent.Children.Count - 1].Opacity = currentOp;
                    ((Border)popup.Child).Height = targetHeight - heightStep * (1 - currentOp);
                }


				// The target offset is how far the cursor has moved since the popup opened, plus
				// the 15,15 offset in device units.
				var current = this.owner.MousePosition;
				var imageOffset = ConvertToDevice(new Point(15, 15), currentMonitor);

				var targetX = current.X - startPosition.X + imageOffset.X;
				var targetY = current.Y - startPosition.Y + imageOffset.Y;

				var delta = new Vector(targetX - popup.HorizontalOffset, targetY - popup.VerticalOffset);
				var deltaLength = delta.Length;
				double newLength;
				// Long moves are eased: beyond 20 units the step is a tenth of the distance plus
				// 10, capped at 40, so a distance of 100 moves 20 and a distance of 400 moves 40;
				// at 20 or less the popup jumps straight to the target.
				if(deltaLength> 20)
				{
					newLength = deltaLength / 10 + 10;
					if(newLength > 40)
						newLength = 40;
				}
				else
					newLength = deltaLength;
				if (deltaLength > newLength)
				{
					var multiplier = newLength / deltaLength;
					targetX = popup.HorizontalOffset + delta.X * multiplier;
					targetY = popup.VerticalOffset + delta.Y * multiplier;
				}
				popup.HorizontalOffset = targetX;
				popup.VerticalOffset = targetY;
			}
            catch { }
        }
        /// <summary>
        /// Runs later on the popup's dispatcher. Content whose height is known is shown at once,
        /// while new content is parked in the canvas to be measured on Loaded, replacing any grid
        /// still waiting there.
        /// </summary>
        void ChangeContent(string popupTitle, string popupDescription, string[] includes)
        {
            popup.Dispatcher.BeginInvoke(new Action(() =>
            {
                var newContent = GetPopupContent(popupTitle, popupDescription,includes);
                if (contentAndHeight.ContainsKey(newContent))
                    ShowNewContent(newContent, contentAndHeight[newContent]);
                else
                {
                    newContent.Loaded += newContent_Loaded;
                    canvasMetering.Children.Clear();
                    canvasMetering.Children.Add(newContent);
                }
                // Arms the delayed show; a stop request that arrives before the tick flips the
                // flag, so the popup hides instead.
                onStartShow = true;
                popupTimer.Start();
            }));
        }

		static Point ConvertToDevice(Point p, Matrix matrix)
		{
			return matrix.Transform(p);
		}
        void newContent_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler reads the canvas child rather than sender, and returns if the canvas has
            // been emptied in the meantime.
            if (canvasMetering.Children.Count == 0)
                return;
            var newContent = (Panel)canvasMetering.Children[0];
            newContent.Loaded -= newContent_Loaded;
            var newContentHeight = newContent.ActualHeight + heightIndent;
            // The grid must leave the canvas before ShowNewContent adds it to popupContent,
            // because a WPF element can have only one parent.
            canvasMetering.Children.Clear();
            contentAndHeight[newContent] = newContentHeight;
            ShowNewContent(newContent, newContentHeight);
        }
        void ShowNewContent(Panel newContent, double newContentHeight)
        {
            // With no children, the content appears at full opacity and height with no transition;
            // with one child that is already this content, nothing changes.
            if (popupContent.Children.Count <= 1)
            {
                if (popupContent.Children.Count > 0)
                {
                    if (popupContent.Children[0] == newContent)
                        return;
                }
                else
                {
                    newContent.Opacity = 1;
                    currentOp = 1;
                    popupContent.Children.Add(newContent);
                    ((Border)popup.Child).Height = newContentHeight;
                    targetHeight = newContentHeight;
                    return;
                }
            }

            // Content that is still fading out moves to the end and resumes from its current
            // opacity. Otherwise progress starts at 1 minus the newest child's opacity plus minOp,
            // capped at 0: after fully visible content this gives −0.3, and after content at
            // opacity 0.4 it gives 0.
            var index = popupContent.Children.IndexOf(newContent);
            if (index >= 0)
            {
                currentOp = newContent.Opacity;
                popupContent.Children.RemoveAt(index);
            }
            else
            {
                newContent.Opacity = 0;
                currentOp = 1 - popupContent.Children[popupContent.Children.Count - 1].Opacity + minOp;
                if (currentOp > 0)
                    currentOp = 0;
            }
            popupContent.Children.Add(newContent);
            targetHeight = newContentHeight;

            // Spreads the remaining height change over the remaining progress: going from 200 to a
            // target of 300 at progress −0.3 gives 100 / 1.3 ≈ 76.9, so the height is about 223.1
            // at progress 0 and 300 at progress 1.
            heightStep = (targetHeight - ((Border)popup.Child).Height) / (1 - currentOp);
            changeContentStopwatch.Reset();
            changeContentStopwatch.Start();
        }
        public void PopupStartShow(string popupTitle, string popupDescription, string[] includes)
        {
            if (isDisabled || popup == null)
                return;
            ChangeContent(popupTitle, popupDescription,includes);
        }
        /// <summary>
        /// Single-shot: the timer stops itself, and onStartShow, set by the latest request, decides
        /// whether to show or hide.
        /// </summary>
        void pupupTimer_Elapsed(object sender, EventArgs e)
        {
            popupTimer.Stop();
            if (onStartShow)
                PopupStartShowCore();
            else PopupStopShowCore();
        }
		void PopupStartShowCore()
		{
			// Opening only when closed keeps the recorded start position and monitor transform for
			// as long as the popup stays open.
			if (!popup.IsOpen)
			{
				((Window)owner).Dispatcher.Invoke(new Action(() =>
				{
					// Reads the transform on the window's dispatcher and waits for it before
					// converting the cursor offset.
					currentMonitor = PresentationSource.FromVisual(((Window)owner)).CompositionTarget.TransformToDevice;
				}));
				startPosition = owner.MousePosition;

				var offset = ConvertToDevice(new Point(15, 15), currentMonitor);
				popup.VerticalOffset = offset.X;
				popup.HorizontalOffset = offset.Y;
				popup.PopupAnimation = PopupAnimation.Fade;
				popup.IsOpen = true;
				contentTimer.Start();
			}
		}

        public void PopupStopShowImmediately()
		{
			if (isDisabled || popup == null)
                return;
            // Synchronous: cancels any pending delayed show or hide and closes the popup before
            // returning.
            popup.Dispatcher.Invoke(new Action(() =>
            {
                popupTimer.Stop();
                PopupStopShowCore();
            }));
        }
		public void PopupStopShow()
		{
			if (isDisabled || popup == null)
                return;
            // Stopping and then restarting makes the 500 ms delay count from this request.
            popup.Dispatcher.BeginInvoke(new Action(() =>
            {
                popupTimer.Stop();
                onStartShow = false;
                popupTimer.Start();
            }));
        }
        void PopupStopShowCore()
        {
            // With no animation the popup closes at once; the height goes back to NaN, the default
            // value of Width, which lets the border size to its content.
            popup.PopupAnimation = PopupAnimation.None;
            popup.IsOpen = false;
            ((Border)popup.Child).Height = (double)FrameworkElement.WidthProperty.DefaultMetadata.DefaultValue;
        }
    }
}
