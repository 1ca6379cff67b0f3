using System;
using CoreGraphics;
using UIKit;

namespace Shared
{
    /// <summary>
    /// Base of the shared views: wraps the native view that a subclass sets in uiView, and keeps its
    /// frame, colours, gravity and touches.
    /// </summary>
    public class View
    {
        /// <summary>
        /// The native view; each subclass sets it in its constructor.
        /// </summary>
        protected UIView uiView;

        public UIView RealView
        {
            get
            {
                return uiView;
            }
        }

        /// <summary>
        /// The group this view sits in; null until it is added.
        /// </summary>
        public ViewGroup Parent { get; internal set; }

        /// <summary>
        /// Gets every touch on the view, with its action and its point in the view.
        /// </summary>
        public Action<View, EventActions, CGPoint> TouchEventHandler;

        internal void TouchEvent(EventActions eventAction, CGPoint point)
        {
            TouchEventHandler?.Invoke(this, eventAction, point);
        }

        public virtual int X
        {
            get
            {
                return (int)RealView.Frame.X;
            }
            set
            {
                var frame = RealView.Frame;
                frame.X = value;
                RealView.Frame = frame;
            }
        }

        public virtual int Y
        {
            get
            {
                return (int)RealView.Frame.Y;
            }
            set
            {
                var frame = RealView.Frame;
                frame.Y = value;
                RealView.Frame = frame;
            }
        }

        /// <summary>
        /// Width and height as set: LayoutParams.MatchParent stands for the parent's, applied once
        /// the view sits in a parent.
        /// </summary>
        private int width;
        private int height;
        public virtual int Width
        {
            get
            {
                return (int)RealView.Frame.Width;
            }
            set
            {
                width = value;
                var frame = RealView.Frame;
                frame.Width = value != LayoutParams.MatchParent ? value : IsCanRefresh ? Parent.Width : 0;
                RealView.Frame = frame;
            }
        }

        public virtual int Height
        {
            get
            {
                return (int)RealView.Frame.Height;
            }
            set
            {
                height = value;
                var frame = RealView.Frame;
                frame.Height = value != LayoutParams.MatchParent ? value : IsCanRefresh ? Parent.Height : 0;
                RealView.Frame = frame;
            }
        }

        public int Right
        {
            get
            {
                return X + Width;
            }
        }

        private UInt32 backgroundColor;
        public UInt32 BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
                var red = (byte)((backgroundColor / 256 / 256) % 256);
                var grenn = (byte)((backgroundColor / 256) % 256);
                var blue = (byte)(backgroundColor % 256);
                var alpha = (byte)((backgroundColor / 256 / 256 / 256) % 256);
                RealView.BackgroundColor = UIColor.FromRGBA(red, grenn, blue, alpha);
            }
        }

        public UInt32 Radius
        {
            get
            {
                return (UInt32)RealView.Layer.CornerRadius;
            }
            set
            {
                RealView.Layer.CornerRadius = value;
            }
        }

        public UInt32 BorderWidth
        {
            get
            {
                return (UInt32)RealView.Layer.BorderWidth;
            }
            set
            {
                RealView.Layer.BorderWidth = value;
            }
        }

        public bool Visible
        {
            get
            {
                return !RealView.Hidden;
            }
            set
            {
                RealView.Hidden = !value;
            }
        }

        public virtual bool Enable
        {
            get
            {
                return RealView.UserInteractionEnabled;
            }
            set
            {
                RealView.UserInteractionEnabled = value;
            }
        }

        private Padding padding = new Padding(0, 0, 0, 0);
        public virtual Padding Padding
        {
            get
            {
                return padding;
            }
            set
            {
                padding = value;
            }
        }

        private Gravity gravity;
        public Gravity Gravity
        {
            get
            {
                return gravity;
            }
            set
            {
                gravity = value;
                // Center places the view in the middle of its parent, once it has one.
                if (gravity != Gravity.Center || IsCanRefresh == false)
                    return;
                X = (Parent.Width - Width) / 2;
                Y = (Parent.Height - Height) / 2;
            }
        }

        /// <summary>
        /// What needs the parent waits until the view sits in one.
        /// </summary>
        public bool IsCanRefresh
        {
            get
            {
                return Parent != null;
            }
        }

        /// <summary>
        /// Applies what needs the parent: the MatchParent sizes, the gravity and the background
        /// colour.
        /// </summary>
        public virtual void Refresh()
        {
            if (width == LayoutParams.MatchParent)
                Width = width;
            if (height == LayoutParams.MatchParent)
                Height = height;
            Gravity = gravity;
            BackgroundColor = backgroundColor;
        }

        public void BringToFront()
        {
            RealView.Superview?.BringSubviewToFront(RealView);
        }

        public void RemoveFromParent()
        {
            Parent?.Remove(this);
        }
    }
}
