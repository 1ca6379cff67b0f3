using Foundation;
using UIKit;

namespace Shared
{
    /// <summary>
    /// The app's delegate derives from this: at launch it makes the window, the navigation
    /// controller, Application.currentVC and Application.MainPage.
    /// </summary>
    public class BaseApplicationDelegate : UIApplicationDelegate
    {
        public override UIWindow Window { get; set; }

        public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
        {
            Window = new UIWindow(UIScreen.MainScreen.Bounds);
            setRENVETORootViewController();
            Window.MakeKeyAndVisible();
            return true;
        }

        /// <summary>
        /// A fresh root: a new view controller whose view is the main page, in a new navigation
        /// controller. RENVETOUtils.RestartApp calls it again.
        /// </summary>
        public virtual void setRENVETORootViewController()
        {
            Application.currentVC = new UIViewController();
            Application.MainPage = new FrameLayout(Application.currentVC.View);
            Window.RootViewController = new UINavigationController(Application.currentVC);
        }
    }
}
