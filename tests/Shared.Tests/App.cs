using System;
using CoreGraphics;
using Foundation;
using UIKit;

// The tests share the app and its main page: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shared.Tests
{
    public class TestAppDelegate : BaseApplicationDelegate
    {
    }

    static class App
    {
        /// <summary>
        /// Starts the app as iOS does, and gives its main page.
        /// </summary>
        public static FrameLayout Start()
        {
            UIApplication.Main(new string[0], null, typeof(TestAppDelegate));
            return Application.MainPage;
        }

        public static uint Argb(UIColor color)
        {
            return (uint)(color.Alpha << 24 | color.Red << 16 | color.Green << 8 | color.Blue);
        }

        public static NSSet Touch(nfloat x, nfloat y)
        {
            return new NSSet(new UITouch(new CGPoint(x, y)));
        }
    }
}
