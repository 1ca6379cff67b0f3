/*
 * Opens a map screen on the current navigation stack and hands the chosen latitude, longitude,
 * radius and address name back to the caller's delegate. It also sets the API key on the map
 * service's shared instance.
 */
using System;
using Shared.IOS.TBL;
using UIKit;

namespace Shared
{
	public static class GDMapKit
	{
		public static void Show(Action<double, double, int, string> action,
		                        string titleName = "",
		                        bool bSetHome = false,
		                        double mLatitude = 0,
		                        double mLongitude = 0,
		                        int mRadius = 500)
		{
			GDMapViewController mGDMapViewController = new GDMapViewController();

			mGDMapViewController.TitleName = titleName;
			mGDMapViewController.MSaveButtonCallBack += new SaveButtonCallBack((mmLatitude, mmLongitude, mmRadius, addressName) =>
			{
				action?.Invoke(mmLatitude, mmLongitude, mmRadius, addressName);

			});
			Application.currentVC.NavigationController.PushViewController(mGDMapViewController, true);

			// A home point is set only when asked for and both coordinates are nonzero, so a point
			// exactly on the equator or the prime meridian counts as unset.
			if (bSetHome && (mLatitude != 0) && (mLongitude != 0))
			{
				mGDMapViewController.SetmHomeCoordinate(mLatitude, mLongitude, mRadius);

				Console.WriteLine("GDMapKitShow: " + mLongitude + "-" + mLatitude);

			}

		}

		public static void setGDApiKey(string KEY)
		{
			AMapServices.SharedServices.ApiKey = KEY;
		}



	}

}
