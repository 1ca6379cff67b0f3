/*
 * Provides the plain container ViewGroup, backed either by a new clipping UIView or by an existing
 * UIView passed in from elsewhere in the assembly. The backing view forwards every touch phase to
 * its owning View and filters which subviews it accepts.
 */
using UIKit;
using CoreGraphics;
using Shared.IO;

namespace Shared
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout()
        {
            viewGroup = new MyFrameLayout(this);
            // One native view serves as both viewGroup and realViewGroup.
            realViewGroup = viewGroup;
        }
        internal FrameLayout(UIView frameLayout)
        {
            viewGroup = frameLayout;
            realViewGroup = viewGroup;
        }


    }
    public class MyFrameLayout : UIView
    {
        [Weak]
        View view;
        public MyFrameLayout(View view)
        {
            this.view = view;
            // Children and layer content are clipped to the view's bounds.
            this.Layer.MasksToBounds = true;
        }
        public override void TouchesBegan(Foundation.NSSet touches, UIEvent evt)
        {
            view?.TouchEvent(EventActions.Down, (touches.AnyObject as UITouch).LocationInView(this));
        }
        public override void TouchesMoved(Foundation.NSSet touches, UIEvent evt)
        {
            view?.TouchEvent(EventActions.Move, (touches.AnyObject as UITouch).LocationInView(this));
        }
        public override void TouchesEnded(Foundation.NSSet touches, UIEvent evt)
        {
            view?.TouchEvent(EventActions.Up, (touches.AnyObject as UITouch).LocationInView(this));
        }
        public override void TouchesCancelled(Foundation.NSSet touches, UIEvent evt)
        {
            view?.TouchEvent(EventActions.Cancel, (touches.AnyObject as UITouch).LocationInView(this));
        }
        public override void AddSubview(UIView view)
        {
            // A plain UIImageView is refused unless its Tag is int.MinValue; subclasses of
            // UIImageView fail the exact type check and are added as usual.
            if (view.GetType() == typeof(UIImageView) && view.Tag != int.MinValue)
                return;
            base.AddSubview(view);
        }
    }
}
