/*
 * Lays its children out in a single horizontal row inside a UIScrollView and keeps the scroll
 * content width in step with that row. After every add or remove, ReLocation places each child at
 * the right edge of the one before it and recomputes the content size. The native scroll view
 * forwards every touch phase to the owning layout, filters image subviews the same way as the
 * frame layout, and exposes its scroll switch and deceleration state.
 */
using CoreGraphics;
using UIKit;

namespace Shared
{
    public class HorizontalScrolViewLayout : ViewGroup
    {
        class MyHorizontalScrolViewLayout : UIScrollView
        {
            [Weak]
            internal HorizontalScrolViewLayout horizontalScrolViewLayout;
            public MyHorizontalScrolViewLayout(HorizontalScrolViewLayout horizontalScrolViewLayout)
            {
                this.horizontalScrolViewLayout = horizontalScrolViewLayout;
            }

            public override void TouchesBegan(Foundation.NSSet touches, UIEvent evt)
            {
                horizontalScrolViewLayout?.TouchEvent(EventActions.Down, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesMoved(Foundation.NSSet touches, UIEvent evt)
            {
                horizontalScrolViewLayout?.TouchEvent(EventActions.Move, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesEnded(Foundation.NSSet touches, UIEvent evt)
            {
                horizontalScrolViewLayout?.TouchEvent(EventActions.Up, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void TouchesCancelled(Foundation.NSSet touches, UIEvent evt)
            {
                horizontalScrolViewLayout?.TouchEvent(EventActions.Cancel, (touches.AnyObject as UITouch).LocationInView(this));
            }
            public override void AddSubview(UIView view)
            {
                // Uses the same filter as the frame layout: a plain UIImageView is dropped unless
                // its Tag is int.MinValue.
                if (view.GetType() == typeof(UIImageView) && view.Tag != int.MinValue)
                    return;
                base.AddSubview(view);
            }
        }

        public HorizontalScrolViewLayout()
        {
            viewGroup = new MyHorizontalScrolViewLayout(this);
            realViewGroup = viewGroup;
        }
        /// <summary>
        /// Each change to the child list is followed by ReLocation, so positions and content width
        /// stay in step.
        /// </summary>
        public override void AddChidren(View view)
        {
            base.AddChidren(view);
            ReLocation();
        }
        public virtual void ReLocation()
        {
            // An empty list returns early, so after RemoveAll the content size keeps its last
            // value.
            if (viewList.Count == 0)
                return;
            // The first child keeps its own X, and each later child moves to the previous child's
            // right edge, keeping its Y and size. The content height is set to 0, and a row that
            // fits inside the view is widened to one point past it, so the content width always
            // exceeds the view width. Example: widths 50 and 80 with the first child at X 0 put
            // the second at X 50, so the row ends at 130; the content width is then 130 in a view
            // 100 wide, or 201 in a view 200 wide.
            for (var index = 1; index < viewList.Count; index++)
            {
                var temp = viewList[index].RealView.Frame;
                temp.X = viewList[index - 1].RealView.Frame.Right;
                viewList[index].RealView.Frame = temp;
            }
            (realViewGroup as MyHorizontalScrolViewLayout).ContentSize
                = new CGSize(viewList[viewList.Count - 1].Right <= Width ? Width + 1 : viewList[viewList.Count - 1].Right, 0);

        }

        public override void RemoveAll()
        {
            base.RemoveAll();
            ReLocation();
        }

        internal override void Remove(View view)
        {
            base.Remove(view);
            ReLocation();
        }
        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);
            ReLocation();
        }
        public bool ScrollEnabled
        {
            get
            {
                return (viewGroup as MyHorizontalScrolViewLayout).ScrollEnabled;
            }
            set
            {
                (viewGroup as MyHorizontalScrolViewLayout).ScrollEnabled = value;
            }
        }

        /// <summary>
        /// Read-only; reports whether the scroll view is still slowing down after the finger has
        /// lifted.
        /// </summary>
        public bool Decelerating
        {
            get
            {
                return (viewGroup as MyHorizontalScrolViewLayout).Decelerating;
            }
        }
    }
}
