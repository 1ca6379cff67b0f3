using UIKit;

namespace Shared
{
    /// <summary>
    /// App-wide state; BaseApplicationDelegate sets the main page and the current view controller.
    /// </summary>
    public static class Application
    {
        public static float FontSize { get; set; } = 14;

        public static FrameLayout MainPage { get; set; }

        public static UIViewController currentVC;
    }
}
