/*
 * Checks how the view wrappers drive their UIKit views once added to the main page: button text,
 * font, colours, alignment and selection images, touch forwarding for four view kinds, EditText
 * editing events, FrameLayout background ordering, reflow in HorizontalScrolViewLayout, the
 * Dialog's cover and content box, and late resolution of MatchParent and Gravity. Most checks read
 * state back from RealView, so they test what the native view shows rather than what the wrapper
 * stores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreGraphics;
using Shared.IO;
using UIKit;

namespace Shared.Tests
{
    public class ViewTests
    {
        [Fact]
        public void ButtonShowsItsTextFontLinesColourAlignmentAndPadding()
        {
            var page = App.Start();
            var button = new Button() { TextID = 1, TextSize = 20, IsMoreLines = true, TextColor = 0xff102030, Padding = new Padding(1, 2, 3, 4), Enable = false };
            page.AddChidren(button);
            var native = (UIButton)button.RealView;

            // Text id 1 resolves through the language table to OK, and a font name set after the
            // button is added still reaches the native title label.
            Assert.Equal("OK", native.Title(UIControlState.Normal));
            button.FontName = "Helvetica";
            Assert.Equal("Helvetica", native.TitleLabel.Font.Name);
            Assert.Equal(20, (float)native.TitleLabel.Font.PointSize);
            // IsMoreLines maps to UIKit's zero line count, which lets the title wrap over any
            // number of lines, with tail truncation as the break mode.
            Assert.Equal(0, (int)native.TitleLabel.Lines);
            Assert.Equal(UILineBreakMode.TailTruncation, native.TitleLabel.LineBreakMode);
            Assert.Equal(0xff102030u, App.Argb(native.TitleColor(UIControlState.Normal)));
            Assert.Equal((1, 2, 3, 4), ((int)native.ContentEdgeInsets.Top, (int)native.ContentEdgeInsets.Left, (int)native.ContentEdgeInsets.Bottom, (int)native.ContentEdgeInsets.Right));
            Assert.False(native.Enabled);

            // The TextAlignment values are read as a three-column grid in row order: the value
            // divided by 3 picks the vertical row and the remainder the horizontal column, so
            // value 5 gives Center and Right.
            var rows = new[] { UIControlContentVerticalAlignment.Top, UIControlContentVerticalAlignment.Center, UIControlContentVerticalAlignment.Bottom };
            var columns = new[] { UIControlContentHorizontalAlignment.Left, UIControlContentHorizontalAlignment.Center, UIControlContentHorizontalAlignment.Right };
            foreach (var alignment in Enum.GetValues<TextAlignment>())
            {
                button.TextAlignment = alignment;
                Assert.Equal((rows[(int)alignment / 3], columns[(int)alignment % 3]), (native.VerticalAlignment, native.HorizontalAlignment));
            }

            // An id that Language.ini lacks gives no text.
            button.TextID = 999;
            Assert.Equal("", native.Title(UIControlState.Normal));
        }

        [Fact]
        public void ButtonSelectionShowsEachStatesColourOrImage()
        {
            var page = App.Start();
            File.WriteAllBytes(FileUtils.GetImageFilePath("selected.png"), new byte[] { 1 });
            var button = new Button() { BackgroundColor = 0xff0000ff, SelectedBackgroundColor = 0xff00ff00, TextColor = 0xff111111, SelectedTextColor = 0xff222222 };
            var native = (UIButton)button.RealView;

            // Kept until the button sits in a page.
            button.IsSelected = true;
            Assert.Equal(0xff111111u, App.Argb(native.TitleColor(UIControlState.Normal)));
            page.AddChidren(button);
            // Once added, the stored selection applies both the selected background and the
            // selected text colour.
            Assert.Equal(0xff00ff00u, App.Argb(native.BackgroundColor));
            Assert.Equal(0xff222222u, App.Argb(native.TitleColor(UIControlState.Normal)));

            button.IsSelected = false;
            Assert.Equal(0xff0000ffu, App.Argb(native.BackgroundColor));
            Assert.Equal(0xff111111u, App.Argb(native.TitleColor(UIControlState.Normal)));

            // With a selected image set, selecting shows that image while the background colour
            // stays the normal one; unselecting clears it, and an unselected image path whose file
            // does not exist also leaves no image.
            button.SelectedImagePath = "selected.png";
            button.IsSelected = true;
            Assert.NotNull(native.BackgroundImageForState(UIControlState.Normal));
            Assert.Equal(0xff0000ffu, App.Argb(native.BackgroundColor));
            button.IsSelected = false;
            Assert.Null(native.BackgroundImageForState(UIControlState.Normal));
            button.IsSelected = true;
            button.UnSelectedImagePath = "missing.png";
            button.IsSelected = false;
            Assert.Null(native.BackgroundImageForState(UIControlState.Normal));
        }

        [Fact]
        public void NativeTouchesReachTheViewsTouchEventHandler()
        {
            var page = App.Start();
            // Each of the four view kinds must forward its native touch callbacks to
            // TouchEventHandler, mapping began, moved, ended and cancelled to Down, Move, Up and
            // Cancel with the point of each call.
            foreach (var view in new View[] { new Button(), new EditText(), new FrameLayout(), new HorizontalScrolViewLayout() })
            {
                page.AddChidren(view);
                var seen = new List<(View, EventActions, int, int)>();
                view.TouchEventHandler = (sender, action, point) => seen.Add((sender, action, (int)point.X, (int)point.Y));

                view.RealView.TouchesBegan(App.Touch(1, 2), new UIEvent());
                view.RealView.TouchesMoved(App.Touch(3, 4), new UIEvent());
                view.RealView.TouchesEnded(App.Touch(5, 6), new UIEvent());
                view.RealView.TouchesCancelled(App.Touch(7, 8), new UIEvent());

                Assert.Equal(new[] { (view, EventActions.Down, 1, 2), (view, EventActions.Move, 3, 4), (view, EventActions.Up, 5, 6), (view, EventActions.Cancel, 7, 8) }, seen);
            }
        }

        [Fact]
        public void EditTextReportsTypingFocusAndTheReturnKey()
        {
            var page = App.Start();
            var editText = new EditText() { PlaceholderText = "Name", PlaceholderTextColor = 0xff808080, SecureTextEntry = true, TextAlignment = TextAlignment.CenterRight, SelectedBackgroundColor = 0xff00ff00, IsSelected = true };
            page.AddChidren(editText);
            var native = (UITextField)editText.RealView;
            var seen = new List<string>();
            editText.TextChangeEventHandler = (view, text) => seen.Add("text " + text);
            editText.FoucsChanged = (view, args) => seen.Add("focus " + args.Focus);
            editText.EditorEnterAction = view => seen.Add("enter " + ((EditText)view).Text);

            // Expected order: focus gained, one text event per inserted character carrying the
            // whole text so far, then the newline ends editing, so focus is lost before the enter
            // action sees ab, and the newline never joins the text.
            native.BecomeFirstResponder();
            native.InsertText("a");
            native.InsertText("b");
            // While editing, the static Instance points at the focused EditText.
            Assert.Same(editText, EditText.Instance);
            native.InsertText("\n");

            Assert.Equal(new[] { "focus True", "text a", "text ab", "focus False", "enter ab" }, seen);
            Assert.False(editText.IsFirstResponder);
            Assert.Equal("Name", native.AttributedPlaceholder.Value);
            Assert.Equal(0xff808080u, App.Argb(native.AttributedPlaceholder.ForegroundColor));
            // Changing the placeholder text keeps the placeholder colour set earlier.
            editText.PlaceholderText = "Surname";
            Assert.Equal(0xff808080u, App.Argb(native.AttributedPlaceholder.ForegroundColor));
            Assert.True(native.SecureTextEntry);
            Assert.Equal(UITextAlignment.Right, native.TextAlignment);
            Assert.Equal(0xff00ff00u, App.Argb(native.BackgroundColor));
        }

        [Fact]
        public void FrameLayoutHoldsItsChildrenInFrontOfItsBackgroundImageAndRefusesPlainImageViews()
        {
            var page = App.Start();
            File.WriteAllBytes(FileUtils.GetImageFilePath("background.png"), new byte[] { 1 });
            var frameLayout = new FrameLayout() { Width = 200, Height = 100 };
            page.AddChidren(frameLayout);
            var child = new Button();
            frameLayout.AddChidren(child);

            frameLayout.BackgroundImagePath = "background.png";
            frameLayout.RealView.AddSubview(new UIImageView());

            var subviews = frameLayout.RealView.Subviews;
            // Only two subviews remain: the plain UIImageView added directly is refused, and the
            // background image view, though set after the child, sits first, behind the child,
            // filling the layout's 200 by 100 bounds.
            Assert.Equal(2, subviews.Length);
            var background = Assert.IsType<UIImageView>(subviews[0]);
            Assert.NotNull(background.Image);
            Assert.Equal(new CGRect(0, 0, 200, 100), background.Frame);
            Assert.Same(child.RealView, subviews[1]);
        }

        [Fact]
        public void HorizontalScrolViewLayoutLaysChildrenSideBySideAndReflowsOnEachRemoval()
        {
            var page = App.Start();
            var layout = new HorizontalScrolViewLayout() { Width = 100, Height = 50, ScrollEnabled = false };
            page.AddChidren(layout);
            var native = (UIScrollView)layout.RealView;
            var views = new[] { 30, 40, 50, 60 }.Select(width => new Button() { Width = width, Y = 5 }).ToList();
            views.ForEach(layout.AddChidren);

            // Children sit side by side in insertion order: widths 30, 40, 50 and 60 give X 0, 30,
            // 70 and 120, keeping their own Y, and the content width is their sum, 180.
            Assert.Equal(new[] { 0, 30, 70, 120 }, views.Select(view => view.X));
            Assert.All(views, view => Assert.Equal(5, view.Y));
            Assert.Equal(180, (int)native.ContentSize.Width);
            Assert.False(native.ScrollEnabled);

            views[1].RemoveFromParent();
            // Removing the 40-wide child shifts the later ones left to X 0, 30 and 80, and the
            // content width drops to 30 + 50 + 60 = 140.
            Assert.Equal(new[] { 0, 30, 80 }, new[] { views[0].X, views[2].X, views[3].X });
            Assert.Equal(140, (int)native.ContentSize.Width);

            // Children that end within the layout still leave it one point to scroll.
            layout.RemoveAt(1);
            // RemoveAt(1) takes the 50-wide child, now second; the 60-wide one moves to 30 and
            // ends at 90, inside the 100-wide layout, so the content width becomes 100 + 1.
            Assert.Equal(30, views[3].X);
            Assert.Equal(101, (int)native.ContentSize.Width);

            layout.RemoveAll();
            // RemoveAll detaches every child from both the native view and its wrapper's Parent.
            Assert.Empty(native.Subviews);
            Assert.All(views, view => Assert.Null(view.Parent));
        }

        [Fact]
        public void DialogCoversTheMainPageAndCentresItsContentInFrontUntilClosed()
        {
            var page = App.Start();
            var dialog = new Dialog() { Width = 200, Height = 100, Radius = 8 };
            var content = new Button();
            dialog.AddChidren(content);
            var other = new Button();
            page.AddChidren(other);

            // Show adds a cover and the dialog's box to the main page in front of the page's
            // existing child, which stays first.
            dialog.Show();

            var subviews = page.RealView.Subviews;
            Assert.Equal(3, subviews.Length);
            Assert.Same(other.RealView, subviews[0]);
            var cover = subviews[1];
            Assert.False(cover.Hidden);
            Assert.Equal(page.RealView.Frame, cover.Frame);
            // The cover spans the whole page frame in a translucent colour, and the box keeps its
            // 200 by 100 size at the position that centres it on this page, with radius 8 on its
            // layer.
            Assert.Equal(0x88323232u, App.Argb(cover.BackgroundColor));
            Assert.False(subviews[2].Hidden);
            Assert.Equal(new CGRect(87, 283, 200, 100), subviews[2].Frame);
            Assert.Equal(8, (int)subviews[2].Layer.CornerRadius);
            Assert.Same(subviews[2], content.RealView.Superview);

            // Close removes both cover and box, leaving only the page's own child.
            dialog.Close();
            Assert.Equal(new[] { other.RealView }, page.RealView.Subviews);
        }

        [Fact]
        public void MatchParentAndCenterGravityResolveAgainstTheParentOnceAdded()
        {
            var page = App.Start();
            var frameLayout = new FrameLayout() { Width = 200, Height = 120 };
            page.AddChidren(frameLayout);
            var filling = new Button() { Width = LayoutParams.MatchParent, Height = 40 };
            var centred = new Button() { Width = 50, Height = 20, Gravity = Gravity.Center };
            // Before adding, MatchParent and Gravity have no parent to resolve against, so the
            // width and position read 0.
            Assert.Equal((0, 0, 0), (filling.Width, centred.X, centred.Y));

            frameLayout.AddChidren(filling);
            frameLayout.AddChidren(centred);

            Assert.Equal((200, 40), (filling.Width, filling.Height));
            // In the 200 by 120 layout MatchParent becomes width 200, and centring the 50 by 20
            // button gives X (200 - 50) / 2 = 75 and Y (120 - 20) / 2 = 50.
            Assert.Equal((75, 50), (centred.X, centred.Y));
        }
    }
}
