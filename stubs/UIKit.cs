// Stand-in for the iOS host's UIKit (and the CALayer that its views hand out): it keeps the state that
// the library sets and does what the library relies on, nothing more. There is no screen, no drawing
// and no run loop: a caller plays the person by calling the touch methods and InsertText.
using System;
using System.Collections.Generic;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using ObjCRuntime;

namespace CoreAnimation
{
    public class CALayer : NSObject
    {
        public bool MasksToBounds { get; set; }
        public nfloat CornerRadius { get; set; }
        public nfloat BorderWidth { get; set; }
    }
}

namespace UIKit
{
    public class UIEvent : NSObject
    {
    }

    /// <summary>
    /// A finger on the screen, at a point in the coordinates of the view that it touches.
    /// </summary>
    public class UITouch : NSObject
    {
        readonly CGPoint location;

        public UITouch(CGPoint location)
        {
            this.location = location;
        }

        public CGPoint LocationInView(UIView view)
        {
            // The view is ignored and the stored point comes back as given, whereas UIKit converts
            // the touch into the coordinates of the view passed in.
            return location;
        }
    }

    public class UIResponder : NSObject
    {
        static UIResponder firstResponder;

        public virtual void TouchesBegan(NSSet touches, UIEvent evt)
        {
        }
        public virtual void TouchesMoved(NSSet touches, UIEvent evt)
        {
        }
        public virtual void TouchesEnded(NSSet touches, UIEvent evt)
        {
        }
        public virtual void TouchesCancelled(NSSet touches, UIEvent evt)
        {
        }

        public bool IsFirstResponder { get { return firstResponder == this; } }

        /// <summary>
        /// One responder at a time: the one before resigns.
        /// </summary>
        public virtual bool BecomeFirstResponder()
        {
            if (!IsFirstResponder)
            {
                firstResponder?.ResignFirstResponder();
                firstResponder = this;
            }
            // Any responder is accepted and true returned, unlike UIKit, where a responder that
            // cannot become first responder, as a plain UIView by default, is refused with false.
            return true;
        }

        public virtual bool ResignFirstResponder()
        {
            if (IsFirstResponder)
                firstResponder = null;
            return true;
        }
    }

    public class UIView : UIResponder
    {
        readonly List<UIView> subviews = new List<UIView>();

        public UIView()
        {
        }

        public UIView(CGRect frame)
        {
            Frame = frame;
        }

        public CGRect Frame { get; set; }
        public UIView[] Subviews { get { return subviews.ToArray(); } }
        public UIView Superview { get; private set; }
        public UIColor BackgroundColor { get; set; }
        public bool Hidden { get; set; }
        public nint Tag { get; set; }
        /// <summary>
        /// True for every view here, while UIKit starts UILabel and UIImageView with user
        /// interaction off.
        /// </summary>
        public bool UserInteractionEnabled { get; set; } = true;
        public CALayer Layer { get; } = new CALayer();

        public virtual void AddSubview(UIView view)
        {
            view.RemoveFromSuperview();
            subviews.Add(view);
            view.Superview = this;
        }

        public void RemoveFromSuperview()
        {
            Superview?.subviews.Remove(this);
            Superview = null;
        }

        public void BringSubviewToFront(UIView view)
        {
            if (subviews.Remove(view))
                subviews.Add(view);
        }

        public void SendSubviewToBack(UIView view)
        {
            if (subviews.Remove(view))
                subviews.Insert(0, view);
        }
    }

    public enum UIControlState
    {
        Normal
    }

    public enum UIControlContentVerticalAlignment
    {
        Center,
        Top,
        Bottom
    }

    public enum UIControlContentHorizontalAlignment
    {
        Center,
        Left,
        Right
    }

    public class UIControl : UIView
    {
        public bool Enabled { get; set; } = true;
        public UIControlContentVerticalAlignment VerticalAlignment { get; set; }
        public UIControlContentHorizontalAlignment HorizontalAlignment { get; set; }
    }

    public struct UIEdgeInsets
    {
        public nfloat Top, Left, Bottom, Right;

        public UIEdgeInsets(nfloat top, nfloat left, nfloat bottom, nfloat right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }
    }

    public enum UILineBreakMode
    {
        WordWrap,
        TailTruncation
    }

    public class UILabel : UIView
    {
        public UIFont Font { get; set; }
        public nint Lines { get; set; } = 1;
        public UILineBreakMode LineBreakMode { get; set; }
    }

    /// <summary>
    /// Holds the title, its colour and the background image of the normal state, the only state
    /// that the library uses.
    /// </summary>
    public class UIButton : UIControl
    {
        readonly UILabel titleLabel = new UILabel() { Font = UIFont.SystemFontOfSize(15) };
        string title;
        UIColor titleColor;
        UIImage backgroundImage;

        public UIEdgeInsets ContentEdgeInsets { get; set; }
        public virtual UILabel TitleLabel { get { return titleLabel; } }
        public virtual UILineBreakMode LineBreakMode { get; set; }
        public UIFont Font { get { return TitleLabel.Font; } }

        public string Title(UIControlState state)
        {
            // Here and in the setters below the state is ignored, so one title, title colour and
            // background image serve every state; UIKit keeps them per state.
            return title;
        }
        public void SetTitle(string title, UIControlState state)
        {
            this.title = title;
        }
        public UIColor TitleColor(UIControlState state)
        {
            return titleColor;
        }
        public void SetTitleColor(UIColor color, UIControlState state)
        {
            titleColor = color;
        }
        public UIImage BackgroundImageForState(UIControlState state)
        {
            return backgroundImage;
        }
        public void SetBackgroundImage(UIImage image, UIControlState state)
        {
            backgroundImage = image;
        }
    }

    public class UIFont : NSObject
    {
        UIFont(string name, nfloat size)
        {
            Name = name;
            PointSize = size;
        }

        public string Name { get; }
        public nfloat PointSize { get; }

        public static UIFont FromName(string name, nfloat size)
        {
            return new UIFont(name, size);
        }

        public static UIFont SystemFontOfSize(nfloat size)
        {
            return new UIFont(".SFUI-Regular", size);
        }
    }

    public class UIColor : NSObject
    {
        UIColor(byte red, byte green, byte blue, byte alpha)
        {
            Red = red;
            Green = green;
            Blue = blue;
            Alpha = alpha;
        }

        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public byte Alpha { get; }

        public static UIColor White { get { return FromRGBA(255, 255, 255, 255); } }

        public static UIColor FromRGBA(byte red, byte green, byte blue, byte alpha)
        {
            return new UIColor(red, green, blue, alpha);
        }
    }

    /// <summary>
    /// An image where its file exists; there are no pixels to hold.
    /// </summary>
    public class UIImage : NSObject
    {
        UIImage()
        {
        }

        public static UIImage FromFile(string path)
        {
            return LoadFromData(NSData.FromFile(path));
        }

        public static UIImage LoadFromData(NSData data)
        {
            // Any existing file yields an image here, unlike UIKit, which returns null for data it
            // cannot decode as an image.
            return data == null ? null : new UIImage();
        }
    }

    public class UIImageView : UIView
    {
        public UIImage Image { get; set; }
    }

    public enum UITextAlignment
    {
        Left,
        Center,
        Right
    }

    public interface IUITextFieldDelegate
    {
    }

    public class UITextField : UIControl
    {
        public event EventHandler EditingChanged;
        public event EventHandler EditingDidBegin;
        public event EventHandler EditingDidEnd;

        public string Text { get; set; } = "";
        public NSAttributedString AttributedPlaceholder { get; set; }
        public UIColor TextColor { get; set; }
        public UIFont Font { get; set; } = UIFont.SystemFontOfSize(17);
        public bool SecureTextEntry { get; set; }
        public UIImage Background { get; set; }
        public UITextAlignment TextAlignment { get; set; }
        public IUITextFieldDelegate Delegate { get; set; }

        /// <summary>
        /// Plain placeholder text: setting it replaces the attributed placeholder, and its colour.
        /// </summary>
        public string Placeholder
        {
            get { return AttributedPlaceholder?.Value; }
            set { AttributedPlaceholder = value == null ? null : new NSAttributedString(value, null, null); }
        }

        /// <summary>
        /// The keyboard: adds the text, or for the return key asks the delegate's
        /// textFieldShouldReturn:.
        /// </summary>
        public void InsertText(string text)
        {
            if (text == "\n")
            {
                Messaging.Send(Delegate, "textFieldShouldReturn:", this);
                return;
            }
            // The text goes to the end of Text, whatever the cursor or selection, unlike UIKit,
            // which inserts at the selection.
            Text += text;
            EditingChanged?.Invoke(this, EventArgs.Empty);
        }

        public override bool BecomeFirstResponder()
        {
            if (IsFirstResponder)
                return true;
            base.BecomeFirstResponder();
            EditingDidBegin?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public override bool ResignFirstResponder()
        {
            if (!IsFirstResponder)
                return true;
            base.ResignFirstResponder();
            EditingDidEnd?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }

    public class UIScrollView : UIView
    {
        public CGSize ContentSize { get; set; }
        public bool ScrollEnabled { get; set; } = true;
        /// <summary>
        /// Always false, as nothing scrolls here; UIKit reports true while the content is still
        /// moving after a fling.
        /// </summary>
        public bool Decelerating { get { return false; } }
    }

    public class UIScreen : NSObject
    {
        public static UIScreen MainScreen { get; } = new UIScreen();
        /// <summary>
        /// A fixed 375 by 667 rectangle, while UIKit reports the bounds of the actual screen.
        /// </summary>
        public CGRect Bounds { get { return new CGRect(0, 0, 375, 667); } }
    }

    public class UIWindow : UIView
    {
        public UIWindow(CGRect frame) : base(frame)
        {
            Hidden = true;
        }

        public UIViewController RootViewController { get; set; }

        public void MakeKeyAndVisible()
        {
            // Only the window is unhidden; UIKit also makes it the key window.
            Hidden = false;
        }
    }

    public class UIViewController : UIResponder
    {
        UIView view;

        /// <summary>
        /// Made on first use, as large as the screen.
        /// </summary>
        public UIView View { get { return view ?? (view = new UIView(UIScreen.MainScreen.Bounds)); } }
        public UINavigationController NavigationController { get; internal set; }
    }

    public class UINavigationController : UIViewController
    {
        readonly List<UIViewController> viewControllers = new List<UIViewController>();

        public UINavigationController(UIViewController rootViewController)
        {
            PushViewController(rootViewController, false);
        }

        public UIViewController TopViewController { get { return viewControllers[viewControllers.Count - 1]; } }

        public void PushViewController(UIViewController viewController, bool animated)
        {
            viewController.NavigationController = this;
            viewControllers.Add(viewController);
        }
    }

    public class UIApplicationDelegate : UIResponder
    {
        public virtual UIWindow Window { get; set; }

        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
        {
            return true;
        }
    }

    public class UIApplication : UIResponder
    {
        UIApplication()
        {
        }

        public static UIApplication SharedApplication { get; } = new UIApplication();
        public UIApplicationDelegate Delegate { get; private set; }

        /// <summary>
        /// Makes the app's delegate and launches it. With no run loop to enter, it then returns.
        /// </summary>
        public static void Main(string[] args, Type principalClass, Type delegateClass)
        {
            SharedApplication.Delegate = (UIApplicationDelegate)Activator.CreateInstance(delegateClass);
            SharedApplication.Delegate.FinishedLaunching(SharedApplication, null);
        }
    }
}
