/*
 * Wraps a native wave-style seek bar in the shared View type. Native progress, touch-start and
 * touch-stop callbacks are re-raised through EventHandler fields, and the position and size
 * setters rebuild the native frame. The remaining properties are mostly write-only pass-throughs
 * that unpack ARGB colors and keep the cached min/max pair in sync.
 */
using System;
using CoreGraphics;
using Foundation;
using Shared.IOS.TBL;
using UIKit;



namespace Shared
{
	public class WaveSeekBar : View
	{
		public EventHandler<int> OnProgressChangedEvent;
		public EventHandler<bool> OnStartTrackingTouchEvent;
		public EventHandler<int> OnStopTrackingTouchEvent;


		private OnProgressChangeListener mOnProgressChangeListener;

		public class OnProgressChangeListener : RENVETOWaveSeekbarProgressChangedDelegate
		{
			[Weak]
			WaveSeekBar _WaveSeekBar;
			public OnProgressChangeListener(WaveSeekBar view)
			{
				_WaveSeekBar = view;
			}

			public override void OnProgressChanged(int mProgress)
			{
				// The sender is the listener object, not the WaveSeekBar, so handlers cannot cast
				// sender to the control.
				_WaveSeekBar.OnProgressChangedEvent?.Invoke(this, mProgress);
			}

			public override void OnStartTrackingTouch()
			{
				// Always passes true, so the bool carries no state.
				_WaveSeekBar.OnStartTrackingTouchEvent?.Invoke(this, true);
			}

			public override void OnStopTrackingTouch(int mProgress)
			{
				_WaveSeekBar.OnStopTrackingTouchEvent?.Invoke(this, mProgress);
			}
		}

		RENVETOWaveSeekbar mRENVETOWaveSeekbar
		{
			get { return uiView as RENVETOWaveSeekbar; }
			set { uiView = value; }
		}

		public WaveSeekBar()
		{

			mRENVETOWaveSeekbar = new RENVETOWaveSeekbar();
			mRENVETOWaveSeekbar.MProgressChangedDelegate = new OnProgressChangeListener(this);

		}

		/// <summary>
		/// Called from every X, Y, Width and Height setter, so the native control is reinitialized
		/// with the current bounds each time.
		/// </summary>
		void RefreshFrame()
		{

			mRENVETOWaveSeekbar.InitWithFrameWaveSeekBar(new CGRect((float)X, (float)Y, (float)Width, (float)Height));

		}

		public override int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
				RefreshFrame();
			}
		}
		public override int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
				RefreshFrame();
			}
		}
		public override int X
		{
			get
			{
				return base.X;
			}
			set
			{
				base.X = value;
				RefreshFrame();
			}
		}
		public override int Y
		{
			get
			{
				return base.Y;
			}
			set
			{
				base.Y = value;
				RefreshFrame();
			}
		}

		public string ProgressBarUnitSring
		{
			set
			{
				mRENVETOWaveSeekbar.SetProgressBarUnitSring(value);
			}
		}
		/// <summary>
		/// Cached so that each bound setter can resend both ends together. Min starts at 0 and max
		/// at 100 until set.
		/// </summary>
		float minValue;
		float maxValue=100;
		public float MaxValue
		{
			set
			{
				maxValue = value;
				mRENVETOWaveSeekbar.SetMinAndMaxValue(minValue, maxValue);
			}
		}
		/// <summary>
		/// The int is widened to float and sent along with the cached max. Setting MinValue to 10
		/// before any MaxValue sends (10, 100).
		/// </summary>
		public int MinValue
		{
			set
			{
				minValue = value;
				mRENVETOWaveSeekbar.SetMinAndMaxValue(minValue, maxValue);
			}
		}
		public int Progress
		{
			get
			{
				// Read from the native control each time, because no local copy is kept.
				return mRENVETOWaveSeekbar.MProgress;
			}
			set
			{
				mRENVETOWaveSeekbar.SetProgress(value);
			}
		}
        
		public int WaveBorderWidth
		{
			set
			{
				mRENVETOWaveSeekbar.SetBorderWidth(value);
			}
		}

		public uint WaveColor
		{
			set
			{
				// Uses the same ARGB unpacking as the other color setters. 0x80FF0000 gives red
				// 255, green 0, blue 0 and alpha 128.
				byte red = (byte)((value / (256 * 256)) % 256);
				byte green = (byte)((value / 256) % 256);
				byte blue = (byte)(value % 256);
				byte alpha = (byte)(value / (256 * 256 * 256) % 256);
				mRENVETOWaveSeekbar.MWaveProgressBarColor = UIKit.UIColor.FromRGBA(red, green, blue, alpha);
			}
		}
		public uint WaveBorderColor
		{
			set
			{
				byte red = (byte)((value / (256 * 256)) % 256);
				byte green = (byte)((value / 256) % 256);
				byte blue = (byte)(value % 256);
				byte alpha = (byte)(value / (256 * 256 * 256) % 256);
				mRENVETOWaveSeekbar.MWaveBorderColor = UIKit.UIColor.FromRGBA(red, green, blue, alpha);
			}
		}

		public int CornerRadius
		{
			set
			{
				// Assigned directly as a native property, while border width and padding go
				// through setter methods.
				mRENVETOWaveSeekbar.MCornerRadius = value;
			}
		}
		public int WavePadding
		{
			set
			{
				mRENVETOWaveSeekbar.SetWavePadding(value);
			}
		}
		/// <summary>
		///   progress的字体颜色
		/// </summary>
		public uint ProgressTextColor
		{
			set
			{
				byte red = (byte)((value / (256 * 256)) % 256);
				byte green = (byte)((value / 256) % 256);
				byte blue = (byte)(value % 256);
				byte alpha = (byte)(value / (256 * 256 * 256) % 256);
				mRENVETOWaveSeekbar.MProgressTextColor = UIKit.UIColor.FromRGBA(red, green, blue, alpha);
			}
		}
		/// <summary>
		///   progress的字体大小
		/// </summary>
		public int ProgressTextSize
		{
			set
			{
				mRENVETOWaveSeekbar.MProgressTextSize = value;
			}
		}

		public bool IsClickable
		{
			set
			{
				mRENVETOWaveSeekbar.IsClickable = value;
			}
		}
		/// <summary>
		///   是否显示progress
		/// </summary>
		public bool IsProgressTextShow
		{
			set
			{
				mRENVETOWaveSeekbar.IsProgressTextShow = value;
			}
		}
	}

}
