using System.Collections.Generic;
using CoreGraphics;
using Shared.IO;
using UIKit;

namespace Shared
{
    /// <summary>
    /// A view that holds other views: their native views go into realViewGroup, in the order of
    /// viewList.
    /// </summary>
    public class ViewGroup : View
    {
        /// <summary>
        /// The native view placed in the parent.
        /// </summary>
        protected UIView viewGroup
        {
            get
            {
                return uiView;
            }
            set
            {
                uiView = value;
            }
        }

        /// <summary>
        /// The native view that the children go into.
        /// </summary>
        protected UIView realViewGroup;

        protected List<View> viewList = new List<View>();

        public virtual void AddChidren(View view)
        {
            viewList.Add(view);
            view.Parent = this;
            realViewGroup.AddSubview(view.RealView);
            view.Refresh();
        }

        void Detach(View view)
        {
            viewList.Remove(view);
            view.Parent = null;
            view.RealView.RemoveFromSuperview();
        }

        internal virtual void Remove(View view)
        {
            Detach(view);
        }

        public virtual void RemoveAt(int index)
        {
            Detach(viewList[index]);
        }

        public virtual void RemoveAll()
        {
            while (viewList.Count > 0)
                Detach(viewList[0]);
        }

        private string backgroundImagePath;
        private UIImageView backgroundImageView;
        /// <summary>
        /// An image filling the group, behind its children; its view has the tag int.MinValue, the
        /// one image view that the groups admit.
        /// </summary>
        public string BackgroundImagePath
        {
            get
            {
                return backgroundImagePath;
            }
            set
            {
                backgroundImagePath = value;
                if (backgroundImageView == null)
                {
                    backgroundImageView = new UIImageView() { Tag = int.MinValue };
                    realViewGroup.AddSubview(backgroundImageView);
                }
                backgroundImageView.Frame = new CGRect(0, 0, Width, Height);
                backgroundImageView.Image = UIImage.FromFile(FileUtils.GetImageFilePath(value));
                realViewGroup.SendSubviewToBack(backgroundImageView);
            }
        }
    }
}
