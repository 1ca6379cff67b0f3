using System;
using Foundation;
using Shared;
using UIKit;

namespace Example
{
    /// <summary>
    /// The app: at launch it puts a button and a text field on the main page.
    /// </summary>
    public class AppDelegate : BaseApplicationDelegate
    {
        public static Button SignIn;
        public static EditText Name;

        public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
        {
            base.FinishedLaunching(application, launchOptions);
            SignIn = new Button() { TextID = 1, Y = 100, Width = Shared.LayoutParams.MatchParent, Height = 44, BackgroundColor = 0xff2060c0 };
            Name = new EditText() { Y = 40, Width = 300, Height = 44, PlaceholderText = "Your name" };
            Name.TextChangeEventHandler = (view, text) => Console.WriteLine("typed: " + text);
            Application.MainPage.AddChidren(SignIn);
            Application.MainPage.AddChidren(Name);
            return true;
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            UIApplication.Main(args, null, typeof(AppDelegate));

            // The host stand-in has no run loop: Main returns after launch, and a person's part is
            // played here through the native views.
            var button = (UIButton)AppDelegate.SignIn.RealView;
            Console.WriteLine("button: \"" + button.Title(UIControlState.Normal) + "\", " + button.Frame.Width + " wide");
            var field = (UITextField)AppDelegate.Name.RealView;
            field.BecomeFirstResponder();
            field.InsertText("Ada");
            Console.WriteLine("text field holds: " + field.Text);

            var dialog = new Dialog() { Width = 200, Height = 100, BackgroundColor = 0xffffffff };
            dialog.Show();
            Console.WriteLine("dialog shown: main page holds " + Application.MainPage.RealView.Subviews.Length + " views, content at " + dialog.X + "," + dialog.Y);
            dialog.Close();
            Console.WriteLine("dialog closed: main page holds " + Application.MainPage.RealView.Subviews.Length + " views");
        }
    }
}
