// Plain stand-ins for the native library's (Shared.IOS.TBL) biometric sensor, a device, and its map
// screen with the map service behind it: they keep what the library hands them and answer as the
// person at the device does, which a caller sets or plays.
using System;
using Foundation;
using UIKit;

namespace Shared.IOS.TBL
{
    public enum RENVETOTouchIDSupperType
    {
        RENVETOTouchIDSupperTypeTouchID,
        RENVETOTouchIDSupperTypeFaceID,
        RENVETOTouchIDSupperTypeNone
    }

    public enum RENVETOTouchIDState
    {
        RENVETOTouchIDStateNotSupport,
        RENVETOTouchIDStateSuccess,
        RENVETOTouchIDStateInputPassword,
        RENVETOTouchIDStateLockout
    }

    public class RENVETOTouchID : NSObject
    {
        public static RENVETOTouchID SharedInstance { get; } = new RENVETOTouchID();

        /// <summary>
        /// The biometrics that the device reports: none until a caller sets what it has.
        /// </summary>
        public RENVETOTouchIDSupperType RENVETO_canSupperBiometrics { get; set; } = RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeNone;

        /// <summary>
        /// What the person does at the sensor, set by a caller before the prompt; while it is null,
        /// nobody answers.
        /// </summary>
        public RENVETOTouchIDState? Outcome { get; set; }

        public string ShownTitle { get; private set; }
        public string ShownReason { get; private set; }

        public void RENVETO_showTouchIDWithDescribe(string describe, string localizedReason, Action<RENVETOTouchIDState, NSError> reply)
        {
            ShownTitle = describe;
            ShownReason = localizedReason;
            if (RENVETO_canSupperBiometrics == RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeNone)
                reply(RENVETOTouchIDState.RENVETOTouchIDStateNotSupport, null);
            else if (Outcome != null)
                reply(Outcome.Value, null);
        }
    }

    public delegate void SaveButtonCallBack(double latitude, double longitude, int radius, string addressName);

    /// <summary>
    /// The map screen: the person picks a place, or keeps the home one, and saves.
    /// </summary>
    public class GDMapViewController : UIViewController
    {
        double homeLatitude;
        double homeLongitude;
        int homeRadius;

        public string TitleName { get; set; }
        public SaveButtonCallBack MSaveButtonCallBack { get; set; }

        public void SetmHomeCoordinate(double latitude, double longitude, int radius)
        {
            homeLatitude = latitude;
            homeLongitude = longitude;
            homeRadius = radius;
        }

        /// <summary>
        /// The person's save: of the place picked, with its address name, or of home where none was
        /// picked.
        /// </summary>
        public void Save(double? latitude = null, double? longitude = null, string addressName = "")
        {
            MSaveButtonCallBack?.Invoke(latitude ?? homeLatitude, longitude ?? homeLongitude, homeRadius, addressName);
        }
    }

    public class AMapServices : NSObject
    {
        public static AMapServices SharedServices { get; } = new AMapServices();
        public string ApiKey { get; set; }
    }
}
