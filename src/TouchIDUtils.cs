/*
 * Maps the native biometric library's capability values and prompt results onto this wrapper's own
 * enums. Callers read the device type from a static method and learn a prompt's outcome from the
 * event on the singleton.
 */
using Foundation;
using System;
using Shared.IOS.TBL;
using UIKit;
using System.Web.Services.Description;

namespace Shared
{
	/// <summary>
	/// Wraps the native biometric prompt and reports its outcome through
	/// OnRENVETOTouchIDStateBackEvent; use the shared Instance so subscribers see callbacks.
	/// </summary>
	public class TouchIDUtils
	{
		public enum TouchIDState
		{
			NotSupport = 0,
			Success,
			Fail,
			InputPassword,
			TouchIDLockout
		}

		public enum TouchIDSupperType {
			TouchID = 0,
			FaceID,
			None,
		}

		/// <summary>
		/// This is a public delegate field, not an event, so outside code can also overwrite or
		/// invoke it. Handlers receive the raising instance as sender.
		/// </summary>
		public EventHandler<TouchIDState> OnRENVETOTouchIDStateBackEvent;

		/// <summary>
		/// Created once at type initialization. The constructor is not private, so other instances
		/// can exist, each with its own separate handler list.
		/// </summary>
		static TouchIDUtils ourInstance = new TouchIDUtils();

		public static TouchIDUtils Instance { get { return ourInstance; } }

		/// <summary>
		/// 是否支持touch-id,face-id,none。
		/// </summary>
		public static TouchIDSupperType getTouchIDSupperType()
		{
			// Defaults to None, so any capability value the switch does not match also reports
			// None.
			TouchIDSupperType touchIdType = TouchIDSupperType.None;

			switch (RENVETOTouchID.SharedInstance.RENVETO_canSupperBiometrics)
			{
				case RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeTouchID:
					touchIdType = TouchIDSupperType.TouchID;
					break;
				case RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeFaceID:
					touchIdType = TouchIDSupperType.FaceID;
					break;
				case RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeNone:
					touchIdType = TouchIDSupperType.None;
					break;
			}
			return touchIdType;
		}

		public void showTouchIDWithDescribe(string descTitle, string mLocalizedReason)
		{

			// Only null arguments fall back to the built-in Chinese prompt text. An empty string
			// is passed through unchanged.
			if (descTitle == null) { descTitle = "输入密码验证"; }
			if (mLocalizedReason == null) { mLocalizedReason = "通过Home键验证已有指纹"; }

			RENVETOTouchID.SharedInstance.RENVETO_showTouchIDWithDescribe(descTitle, mLocalizedReason, (mState, mError) =>
			{
				// This check stands outside the else-if chain below. Only four native states raise
				// the event, so the Fail member is never sent from here, and the error argument is
				// ignored.
				if (mState == RENVETOTouchIDState.RENVETOTouchIDStateNotSupport)
				{
					OnRENVETOTouchIDStateBackEvent?.Invoke(this, TouchIDState.NotSupport);
				}
				if (mState == RENVETOTouchIDState.RENVETOTouchIDStateSuccess)
				{
					OnRENVETOTouchIDStateBackEvent?.Invoke(this, TouchIDState.Success);
				}
				else if (mState == RENVETOTouchIDState.RENVETOTouchIDStateInputPassword)
				{
					OnRENVETOTouchIDStateBackEvent?.Invoke(this, TouchIDState.InputPassword);
					
				}

				else if (mState == RENVETOTouchIDState.RENVETOTouchIDStateLockout)
				{
					OnRENVETOTouchIDStateBackEvent?.Invoke(this, TouchIDState.TouchIDLockout);
				}

			});
		}

	}
}
