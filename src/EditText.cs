/*
 * Wraps a UIKit text field as a shared-layer View and turns its native events into shared-layer
 * callbacks. The nested field acts as its own delegate: the return key gives up focus and then
 * raises EditorEnterAction, each edit raises TextChangeEventHandler with the new text, and focus
 * changes raise FoucsChanged and record the focused field in the static Instance. Colours are
 * packed 32-bit values decoded into UIColor. The IsSelected setter switches between two background
 * colours or two background images, and Refresh re-applies it.
 */
using System;
using CoreGraphics;
using UIKit;
using ObjCRuntime;
using Foundation;
using Shared.IO;

namespace Shared
{
    public class EditText : View
    {
        /// <summary>
        /// Native field that reports touches and edit events back to the owning EditText through a
        /// weak reference, so it does not keep that wrapper alive.
        /// </summary>
        class MyEditText : UITextField, IUITextFieldDelegate
        {
            [Weak]
            EditText editText;
            internal Action EditorEnterAction;
            nfloat x = 0;
            public MyEditText(EditText editText)
            {
                this.editText = editText;
                TextColor = UIColor.White;
                // Because the field is its own delegate, the exported textFieldShouldReturn:
                // method below receives the return key.
                Delegate = this;
                // The inner action only forwards to the outer EditText's action of the same name
                // and passes that EditText as the sender.
                EditorEnterAction += () => { this.editText?.EditorEnterAction?.Invoke(this.editText); };
                EditingChanged += delegate (object sender, EventArgs e)
                {
                    this.editText?.TextChangeEventHandler?.Invoke(this.editText, Text);
                };
                EditingDidBegin += delegate (object sender, EventArgs e)
                {
                    // Instance is set when editing begins and is not cleared when editing ends, so
                    // it keeps pointing at the last field that gained focus.
                    EditText.Instance = this.editText;
                    this.editText?.FoucsChanged?.Invoke(this.editText, new FocusEventArgs() { Focus = true });

                };
                EditingDidEnd += delegate (object sender, EventArgs e)
                {
                    this.editText?.FoucsChanged?.Invoke(this.editText, new FocusEventArgs() { Focus = false });

                };
            }

            /// <summary>
            /// UIKit calls this when the return key is pressed; focus is given up before the enter
            /// action runs, and returning true lets the default return handling go ahead.
            /// </summary>
            [Export("textFieldShouldReturn:")]
            public bool ShouldReturn(UITextField textField)
            {
                ResignFirstResponder();
                EditorEnterAction?.Invoke();
                return true;
            }

            public override void TouchesBegan(NSSet touches, UIEvent evt)
            {
                editText?.TouchEvent(EventActions.Down, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesMoved(NSSet touches, UIEvent evt)
            {
                editText?.TouchEvent(EventActions.Move, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesEnded(NSSet touches, UIEvent evt)
            {
                editText?.TouchEvent(EventActions.Up, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesCancelled(NSSet touches, UIEvent evt)
            {
                editText?.TouchEvent(EventActions.Cancel, (touches.AnyObject as UITouch).LocationInView(this));
            }
        }

        public Action<View, FocusEventArgs> FoucsChanged;

        /// <summary>
        /// Shared by all EditText instances; holds whichever field most recently began editing.
        /// </summary>
        public static EditText Instance;

        /// <summary>
        /// As in the other wrappers, the native field lives in the base View's uiView field, and
        /// this property casts it back.
        /// </summary>
        private MyEditText iosUITextField
        {
            get
            {
                return uiView as MyEditText;
            }
            set
            {
                uiView = value;
            }
        }

        public float TextSize
        {
            get
            {
                return (float)iosUITextField.Font.PointSize;
            }
            set
            {
                // Replaces any font with the system font at the given size.
                iosUITextField.Font = UIFont.SystemFontOfSize(value);
            }
        }

        /// <summary>
        /// Behaves the same as Foucs: true asks the field to take keyboard focus, false gives it
        /// up.
        /// </summary>
        public bool IsFirstResponder
        {
            get
            {
                return iosUITextField.IsFirstResponder;
            }
            set
            {
                if (value)
                {
                    iosUITextField.BecomeFirstResponder();
                }
                else
                {
                    iosUITextField.ResignFirstResponder();
                }
            }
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
                textID = value;
                // Stores the ID, then replaces the text with the string Language.StringByID
                // returns for it.
                Text = Language.StringByID(TextID);
            }
        }
        public override bool Enable
        {
            get
            {
                return iosUITextField.Enabled;
            }
            set
            {
                iosUITextField.Enabled = value;
            }
        }
        public string PlaceholderText
        {
            get
            {
                return iosUITextField.Placeholder;
            }
            set
            {
                iosUITextField.Placeholder = value;
                // The plain placeholder drops the colour, so a colour set earlier is applied again.
                if (placeholderTextColor != 0)
                    PlaceholderTextColor = placeholderTextColor;
            }
        }

        /// <summary>
        /// Zero doubles as "not set", because PlaceholderText re-applies only non-zero colours.
        /// </summary>
        private UInt32 placeholderTextColor;
        public UInt32 PlaceholderTextColor
        {
            get
            {
                return placeholderTextColor;
            }
            set
            {
                placeholderTextColor = value;
                var red = (byte)((placeholderTextColor / 256 / 256) % 256);
                var grenn = (byte)((placeholderTextColor / 256) % 256);
                var blue = (byte)(placeholderTextColor % 256);
                var alpha = (byte)((placeholderTextColor / 256 / 256 / 256) % 256);
                // The attributed placeholder is rebuilt from the current placeholder text (an
                // empty string when there is none), with no font set and the decoded colour; for
                // example, 0x80FF0000 gives red 255, green 0, blue 0 and alpha 0x80.
                var attribute = new NSAttributedString(PlaceholderText ?? "", null, UIColor.FromRGBA(red, grenn, blue, alpha));
                iosUITextField.AttributedPlaceholder = attribute;
            }
        }
        public bool SecureTextEntry
        {
            get
            {
                return iosUITextField.SecureTextEntry;
            }
            set
            {
                iosUITextField.SecureTextEntry = value;
            }
        }

        public EditText()
        {
            iosUITextField = new MyEditText(this);
        }

        private bool isSelected;
        /// <summary>
        /// Refresh re-applies the selected or unselected background through the IsSelected setter.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            IsSelected = isSelected;
        }
        public string Text
        {
            get
            {
                return iosUITextField.Text;
            }
            set
            {
                iosUITextField.Text = value;
            }
        }

        private UInt32 textColor;
        public UInt32 TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                textColor = value;
                // Uses the same packing as the placeholder colour: alpha in the top byte, then
                // red, green and blue.
                var red = (byte)((textColor / 256 / 256) % 256);
                var grenn = (byte)((textColor / 256) % 256);
                var blue = (byte)(textColor % 256);
                var alpha = (byte)((textColor / 256 / 256 / 256) % 256);
                iosUITextField.TextColor = UIColor.FromRGBA(red, grenn, blue, alpha);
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
                isSelected = value;
                // With refreshing disabled, only the state is stored, and Refresh applies it
                // later.
                if (IsCanRefresh == false)
                    return;
                if (isSelected)
                {
                    // Unlike Button, only the background changes here; the text colour is the same
                    // in both states.
                    if (SelectedImagePath == null)
                    {
                        var red = (byte)((SelectedBackgroundColor / 256 / 256) % 256);
                        var grenn = (byte)((SelectedBackgroundColor / 256) % 256);
                        var blue = (byte)(SelectedBackgroundColor % 256);
                        var alpha = (byte)((SelectedBackgroundColor / 256 / 256 / 256) % 256);
                        iosUITextField.BackgroundColor = UIColor.FromRGBA(red, grenn, blue, alpha);
                        // Clearing the background image lets the colour show.
                        iosUITextField.Background = null;
                    }
                    else
                    {
                        iosUITextField.Background = UIImage.FromFile(FileUtils.GetImageFilePath(SelectedImagePath));
                    }
                }
                else
                {
                    if (UnSelectedImagePath == null)
                    {
                        var red = (byte)((BackgroundColor / 256 / 256) % 256);
                        var grenn = (byte)((BackgroundColor / 256) % 256);
                        var blue = (byte)(BackgroundColor % 256);
                        var alpha = (byte)((BackgroundColor / 256 / 256 / 256) % 256);
                        iosUITextField.BackgroundColor = UIColor.FromRGBA(red, grenn, blue, alpha);
                        iosUITextField.Background = null;
                    }
                    else
                    {
                        iosUITextField.Background = UIImage.FromFile(FileUtils.GetImageFilePath(UnSelectedImagePath));
                    }
                }
            }
        }
        public uint SelectedBackgroundColor { get; set; }
        TextAlignment textAlignment = TextAlignment.Center;
        public TextAlignment TextAlignment
        {
            get
            {
                return textAlignment;
            }
            set
            {
                textAlignment = value;
                // Only the three middle-row positions map to a native alignment; top and bottom
                // positions are stored but leave the field unchanged.
                switch (value)
                {
                    case TextAlignment.CenterLeft:
                        iosUITextField.TextAlignment = UITextAlignment.Left;
                        break;
                    case TextAlignment.Center:
                        iosUITextField.TextAlignment = UITextAlignment.Center;
                        break;
                    case TextAlignment.CenterRight:
                        iosUITextField.TextAlignment = UITextAlignment.Right;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// These are plain properties, so a new path shows only after IsSelected is set again or
        /// Refresh runs.
        /// </summary>
        public string SelectedImagePath { get; set; }
        public string UnSelectedImagePath { get; set; }

        public bool Foucs
        {
            get
            {
                return iosUITextField.IsFirstResponder;
            }
            set
            {
                if (value)
                    iosUITextField.BecomeFirstResponder();
                else
                    iosUITextField.ResignFirstResponder();

            }
        }

        /// <summary>
        /// Raised on every edit with the field's text after the change.
        /// </summary>
        public Action<View, string> TextChangeEventHandler;
        public Action<View> EditorEnterAction;
    }
    /// <summary>
    /// Focus is true when editing begins and false when it ends.
    /// </summary>
    public class FocusEventArgs : EventArgs
    {
        public bool Focus = false;
    }
}
