/*
 * Rebuilds the app's root view controller through the shared application delegate, which must be a
 * BaseApplicationDelegate for the cast to succeed.
 */
using System;
using Shared.IOS.TBL;
using UIKit;

namespace Shared
{
	public class RENVETOUtils
	{
		public static  void RestartApp()
		{
            var appDel = (BaseApplicationDelegate)UIApplication.SharedApplication.Delegate;

			appDel.setRENVETORootViewController();
        }
	}
}
