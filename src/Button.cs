/*
 * Wraps a UIKit button as a shared-layer View, keeping colours as packed 32-bit values and turning
 * them into UIKit calls. The nested button subclass forwards every touch phase to the owning View.
 * The outer class keeps text colours, background images and selected state in its own fields and
 * pushes them onto the native button. Selection is shown by swapping the Normal-state title colour
 * and background, not by UIKit's selected state, and the IsSelected setter re-applies all of it
 * whenever it runs: directly, from Refresh, or from the image path setters. While IsCanRefresh is
 * false, state is only stored until the next Refresh.
 */
using System;
using UIKit;
using Foundation;
using System.Drawing;
using CoreGraphics;

namespace Shared
{
    public class Button : View
    {
        /// <summary>
        /// Native button that reports touches back to the owning View; the reference is weak, so
        /// the native object does not keep the shared wrapper alive.
        /// </summary>
        class MyButton : UIButton
        {
            [Weak]
            View view;

            public MyButton(View view)
            {
                this.view = view;
                // Three points on every side is the default padding that the Padding property
                // later reads back and replaces.
                this.ContentEdgeInsets = new UIEdgeInsets(3, 3, 3, 3);
                // Long titles are cut at the end with an ellipsis when they do not fit.
                TitleLabel.LineBreakMode = UILineBreakMode.TailTruncation;

            }

            /// <summary>
            /// Each touch handler reports a single touch taken from the set, in this button's own
            /// coordinates, and does nothing once the owning View is gone.
            /// </summary>
            public override void TouchesBegan(NSSet touches, UIEvent evt)
            {
                view?.TouchEvent(EventActions.Down, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesMoved(NSSet touches, UIEvent evt)
            {
                view?.TouchEvent(EventActions.Move, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesEnded(NSSet touches, UIEvent evt)
            {
                view?.TouchEvent(EventActions.Up, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesCancelled(NSSet touches, UIEvent evt)
            {
                view?.TouchEvent(EventActions.Cancel, (touches.AnyObject as UITouch).LocationInView(this));
            }

            /// <summary>
            /// Fix lineBreakMode no worked 
            /// </summary>
            public override UILineBreakMode LineBreakMode
            {
                get { return base.LineBreakMode; }
                set { base.LineBreakMode = value; }
            }

            public override UILabel TitleLabel => base.TitleLabel;
        }

        /// <summary>
        /// Colours are packed with alpha in the top byte, then red, green and blue, so the default
        /// for both text colours decodes to opaque white.
        /// </summary>
        private UInt32 textColor = 0xffffffff;
        private UInt32 selecteTextColor = 0xffffffff;

        /// <summary>
        /// The native button lives in the base View's uiView field, so this property is only a
        /// typed cast of it and returns null if uiView holds any other kind of view.
        /// </summary>
        private MyButton iosButton
        {
            get
            {
                return uiView as MyButton;
            }
            set
            {
                uiView = value;
            }
        }

        public Button()
        {
            // This assignment must come before the font line, which reaches TitleLabel through
            // iosButton; that line keeps the current font name (FontName reads it back) and
            // applies the application-wide size.
            iosButton = new MyButton(this);
            iosButton.TitleLabel.Font = UIFont.FromName(FontName, Application.FontSize);
        }

        private int textID;
        public int TextID
        {
            get
            {
                return textID;
            }
            set
            {
                // The ID is stored first, and the title is then replaced by the string
                // Language.StringByID returns for it.
                textID = value;
                Text = Language.StringByID(TextID);
            }
        }

        private TextAlignment textAlignment = TextAlignment.Center;
        public string Text
        {
            get
            {
                return iosButton.Title(UIControlState.Normal);
            }
            set
            {
                iosButton.SetTitle(value, UIControlState.Normal);
            }
        }

        public string FontName
        {
            get
            {
                return iosButton.TitleLabel.Font.Name;
            }
            set
            {
                // Keeps the current point size, read from the button's Font, and swaps only the
                // face.
                iosButton.TitleLabel.Font = UIFont.FromName(value, iosButton.Font.PointSize);
            }
        }

        public bool IsMoreLines
        {
            get
            {
                // UIKit treats 0 lines as unlimited, so the getter reports true for 0 or for any
                // count other than 1.
                return iosButton.TitleLabel.Lines != 1;
            }
            set
            {
                iosButton.TitleLabel.Lines = value ? 0 : 1;
            }
        }
        public override void Refresh()
        {
            base.Refresh();
            // Re-running the IsSelected setter applies the background and text colour again,
            // including changes stored while IsCanRefresh was false.
            IsSelected = isSelected;
        }

        private bool isSelected;
        public float TextSize
        {
            get
            {
                return (float)iosButton.TitleLabel.Font.PointSize;
            }
            set
            {
                // Keeps the face named by FontName and changes only the size.
                iosButton.TitleLabel.Font = UIFont.FromName(FontName, value);
            }
        }

        public UInt32 TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                textColor = value;

                // While selected, the new colour is only stored; the IsSelected setter applies it
                // once the button is deselected.
                if (IsSelected == true)
                    return;
                // Example: 0xFF112233 gives red 0x11, green 0x22, blue 0x33 and alpha 0xFF.
                var red = (byte)((textColor / 256 / 256) % 256);
                var grenn = (byte)((textColor / 256) % 256);
                var blue = (byte)(textColor % 256);
                var alpha = (byte)((textColor / 256 / 256 / 256) % 256);

                // Both text colours are written to the Normal state, so which one shows depends
                // only on IsSelected.
                iosButton.SetTitleColor(UIColor.FromRGBA(red, grenn, blue, alpha), UIControlState.Normal);
            }
        }
        public UInt32 SelectedTextColor
        {
            get
            {
                return selecteTextColor;
            }
            set
            {
                selecteTextColor = value;
                // This mirrors TextColor: while unselected, the value is only stored and is
                // applied on the next selection.
                if (IsSelected == false)
                    return;
                var red = (byte)((selecteTextColor / 256 / 256) % 256);
                var grenn = (byte)((selecteTextColor / 256) % 256);
                var blue = (byte)(selecteTextColor % 256);
                var alpha = (byte)((selecteTextColor / 256 / 256 / 256) % 256);

                iosButton.SetTitleColor(UIColor.FromRGBA(red, grenn, blue, alpha), UIControlState.Normal);
            }
        }
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                try
                {
                    // The field is written before the refresh check, so the new state is kept even
                    // when applying it is deferred or throws.
                    isSelected = value;
                    // When refreshing is not allowed, the visual update waits for Refresh, which
                    // calls this setter again.
                    if (IsCanRefresh == false)
                        return;
                    if (isSelected)
                    {
                        // A null image path falls back to a solid background colour and clears the
                        // other state's image; when an image is set, the background colour is left
                        // as it was.
                        if (SelectedImagePath == null)
                        {
                            var red = (byte)((SelectedBackgroundColor / 256 / 256) % 256);
                            var grenn = (byte)((SelectedBackgroundColor / 256) % 256);
                            var blue = (byte)(SelectedBackgroundColor % 256);
                            var alpha = (byte)((SelectedBackgroundColor / 256 / 256 / 256) % 256);
                            iosButton.BackgroundColor = UIColor.FromRGBA(red, grenn, blue, alpha);
                            iosButton.SetBackgroundImage(null, UIControlState.Normal);
                        }
                        else
                        {
                            iosButton.SetBackgroundImage(UIImage.FromFile(IO.FileUtils.GetImageFilePath(SelectedImagePath)), UIControlState.Normal);
                        }
                        // Going through the SelectedTextColor setter applies the colour now,
                        // because isSelected is already true at this point.
                        SelectedTextColor = selecteTextColor;
                    }
                    else
                    {
                        if (UnSelectedImagePath == null)
                        {
                            var red = (byte)((BackgroundColor / 256 / 256) % 256);
                            var grenn = (byte)((BackgroundColor / 256) % 256);
                            var blue = (byte)(BackgroundColor % 256);
                            var alpha = (byte)((BackgroundColor / 256 / 256 / 256) % 256);
                            iosButton.BackgroundColor = UIColor.FromRGBA(red, grenn, blue, alpha);
                            iosButton.SetBackgroundImage(null, UIControlState.Normal);
                        }
                        else
                        {
                            iosButton.SetBackgroundImage(UIImage.FromFile(IO.FileUtils.GetImageFilePath(UnSelectedImagePath)), UIControlState.Normal);
                        }

                        // Likewise, the TextColor setter applies here because isSelected is
                        // already false.
                        TextColor = textColor;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        public TextAlignment TextAlignment
        {
            get
            {
                return textAlignment;
            }
            set
            {
                textAlignment = value;
                // Each of the nine positions sets one vertical and one horizontal content
                // alignment; any other value is stored but leaves the native alignment unchanged.
                switch (value)
                {
                    case TextAlignment.TopLeft:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Top;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Left;
                        break;
                    case TextAlignment.TopCenter:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Top;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Center;
                        break;
                    case TextAlignment.TopRight:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Top;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Right;
                        break;
                    case TextAlignment.CenterLeft:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Center;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Left;
                        break;
                    case TextAlignment.Center:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Center;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Center;
                        break;
                    case TextAlignment.CenterRight:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Center;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Right;
                        break;
                    case TextAlignment.BottomLeft:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Bottom;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Left;
                        break;
                    case TextAlignment.BottomCenter:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Bottom;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Center;
                        break;
                    case TextAlignment.BottomRight:
                        iosButton.VerticalAlignment = UIControlContentVerticalAlignment.Bottom;
                        iosButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Right;
                        break;
                    default:
                        break;
                }
            }
        }
        private string selectedImagePath;
        public string SelectedImagePath
        {
            get
            {
                return selectedImagePath;
            }
            set
            {
                selectedImagePath = value;
                // Re-running the IsSelected setter with its current value refreshes the whole
                // look, so the new image shows at once if it belongs to the current state.
                IsSelected = IsSelected;
            }
        }

        private string unSelectedImagePath;
        public string UnSelectedImagePath
        {
            get
            {
                return unSelectedImagePath;
            }
            set
            {
                unSelectedImagePath = value;
                IsSelected = IsSelected;
            }
        }
        public override Padding Padding
        {
            get
            {
                // The insets become a Padding in the order top, left, bottom, right, and the int
                // cast cuts fractional values to whole numbers.
                return new Padding((int)iosButton.ContentEdgeInsets.Top, (int)iosButton.ContentEdgeInsets.Left, (int)iosButton.ContentEdgeInsets.Bottom, (int)iosButton.ContentEdgeInsets.Right);
            }
            set
            {
                iosButton.ContentEdgeInsets = new UIEdgeInsets(value.Top, value.Left, value.Bottom, value.Right);
            }
        }
        public override bool Enable
        {
            get
            {
                return iosButton.Enabled;
            }
            set
            {
                iosButton.Enabled = value;
            }
        }

        /// <summary>
        /// Used only by the IsSelected setter when no selected image path is set; a change shows
        /// only after IsSelected is set again or Refresh runs.
        /// </summary>
        public uint SelectedBackgroundColor { get; set; }
    }
}
