/*
 * Checks that starting the test app gives a visible window whose root is a navigation controller
 * topped by the current view controller, whose view is the main page, and that RestartApp replaces
 * both page and controller under that same window structure.
 */
using UIKit;

namespace Shared.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartGivesTheAppAWindowANavigationControllerAndAMainPage()
        {
            var page = App.Start();

            var app = Assert.IsType<TestAppDelegate>(UIApplication.SharedApplication.Delegate);
            Assert.False(app.Window.Hidden);
            var navigation = Assert.IsType<UINavigationController>(app.Window.RootViewController);
            Assert.Same(Application.currentVC, navigation.TopViewController);
            Assert.Same(navigation, Application.currentVC.NavigationController);
            Assert.Same(Application.currentVC.View, page.RealView);
        }

        [Fact]
        public void RestartAppGivesAFreshRootAndMainPage()
        {
            var page = App.Start();
            var controller = Application.currentVC;

            // Restarting must swap in a new controller and main page, so the checks below read
            // them again from the window rather than from the references saved above.
            RENVETOUtils.RestartApp();

            Assert.NotSame(page, Application.MainPage);
            Assert.NotSame(controller, Application.currentVC);
            var window = UIApplication.SharedApplication.Delegate.Window;
            Assert.Same(Application.currentVC, ((UINavigationController)window.RootViewController).TopViewController);
            Assert.Same(Application.currentVC.View, Application.MainPage.RealView);
        }
    }
}
