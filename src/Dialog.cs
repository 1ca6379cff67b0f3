/*
 * Builds an overlay from two views that are added to the main page at construction: a full-size
 * Button as a backdrop, and a FrameLayout that holds the dialog content. Both start hidden; Show
 * reveals and stacks them, and Close removes both from their parent. Size, position, colour,
 * corner radius, border and background image are all forwarded to the frame layout.
 */
using CoreGraphics;
using Foundation;
using System;
using UIKit;

namespace Shared
{
    public class Dialog
    {
        public Dialog()
        {
            // Field initializers run before this body, so both views already exist here; the
            // backdrop is added first, so the content frame starts above it.
            Application.MainPage.AddChidren(tempButton);
            Application.MainPage.AddChidren(mainFrameLayout);
        }

        public UInt32 BackgroundColor
        {
            get
            {
                return mainFrameLayout.BackgroundColor;
            }
            set
            {
                mainFrameLayout.BackgroundColor = value;
            }
        }
        public UInt32 Radius
        {
            get
            {
                return mainFrameLayout.Radius;
            }
            set
            {
                mainFrameLayout.Radius = value;
            }
        }
        public UInt32 BorderWidth
        {
            get
            {
                return mainFrameLayout.BorderWidth;
            }
            set
            {
                mainFrameLayout.BorderWidth = value;
            }
        }
        /// <summary>
        /// Matches the parent in both directions, so it covers the main page behind the dialog
        /// content.
        /// </summary>
        Button tempButton = new Button() { Visible = false, Width = Shared.LayoutParams.MatchParent, Height = Shared.LayoutParams.MatchParent, BackgroundColor = 0x88323232 };
        FrameLayout mainFrameLayout = new FrameLayout() { Visible = false };
        /// <summary>
        /// Content goes into the frame layout, not onto the main page.
        /// </summary>
        public void AddChidren(View view)
        {
            mainFrameLayout.AddChidren(view);
        }

        public string BackgroundImagePath
        {
            get
            {
                return mainFrameLayout.BackgroundImagePath;
            }
            set
            {
                mainFrameLayout.BackgroundImagePath = value;
            }
        }
        public int Width
        {
            get
            {
                return mainFrameLayout.Width;
            }
            set
            {
                mainFrameLayout.Width = value;
            }
        }
        public int Height
        {
            get
            {
                return mainFrameLayout.Height;
            }
            set
            {
                mainFrameLayout.Height = value;
            }
        }
        public int X
        {
            get
            {
                return mainFrameLayout.X;
            }
            set
            {
                mainFrameLayout.X = value;
            }
        }
        public int Y
        {
            get
            {
                return mainFrameLayout.Y;
            }
            set
            {
                mainFrameLayout.Y = value;
            }
        }

        public void Show()
        {
            tempButton.Visible = true;
            mainFrameLayout.Visible = true;
            // The content is centred in its parent each time the dialog is shown.
            mainFrameLayout.Gravity = Gravity.Center;
            // The backdrop is raised first and the frame second, so the frame ends up above the
            // backdrop and everything else on the page.
            tempButton.BringToFront();
            mainFrameLayout.BringToFront();
        }
        public void Close()
        {
            // Both views leave the main page, and Show does not add them back.
            tempButton.RemoveFromParent();
            mainFrameLayout.RemoveFromParent();
        }
    }
}
