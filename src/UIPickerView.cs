/*
 * Wraps a native three-column picker in the shared View type and forwards the three selected
 * indices as ints. It rebuilds the native frame whenever X, Y, Width or Height is set, and
 * converts .NET lists and packed colors to native types.
 */
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;
using Shared.IOS.TBL;
using UIKit;


namespace Shared
{
	public class UIPickerView : View
	{

		public Action<int, int, int> OnSelectChangeEvent;


		private OnSelectChangeListener mOnSelectChangeListener;

		public class OnSelectChangeListener : RENVETOPickerviewChangedDelegate
		{
			[Weak]
			UIPickerView _UIPickerView;
			public OnSelectChangeListener(UIPickerView view)
			{
				_UIPickerView = view;
			}

			/// <summary>
			/// The native side reports all three column indices in one call, and each is narrowed
			/// from nint to int.
			/// </summary>
			public override void SelectIndex2(nint selectIndex1, nint selectIndex2, nint selectIndex3)
			{
				_UIPickerView.OnSelectChangeEvent?.Invoke((int)selectIndex1, (int)selectIndex2, (int)selectIndex3);
			}
		}

		RENVETOPickerView mRENVETOPickerView
		{
			get { return uiView as RENVETOPickerView; }
			set { uiView = value; }
		}

		public UIPickerView()
		{

			mRENVETOPickerView = new RENVETOPickerView();
			mRENVETOPickerView.MChangedDelegate = new OnSelectChangeListener(this);


		}




		void RefreshFrame()
		{

			mRENVETOPickerView.InitWithFrameArc(new CGRect((float)X, (float)Y, (float)Width, (float)Height));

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

		/// <summary>
		/// The indices go straight to the native picker with no range check here.
		/// </summary>
		public void setCurrentItems(int option1, int option2, int option3)
		{
			mRENVETOPickerView.SetCurrentItems(option1, option2, option3);
		}
		/// <summary>
		///   设置前三个Picker的数据内容
		/// </summary>
		/// <param name="mFirstList"></param>
		/// <param name="mSecondList"></param>
		/// <param name="mThirdList"></param>
		public void setNPicker(List<String> mFirstList, List<String> mSecondList, List<String> mThirdList)
		{
			// Each list is copied into an NSArray. A null list throws NullReferenceException at
			// ToArray, before the native call.
			mRENVETOPickerView.SetNPicker(NSArray.FromObjects(mFirstList.ToArray()), NSArray.FromObjects(mSecondList.ToArray()), NSArray.FromObjects(mThirdList.ToArray()));
		}
		/// <summary>
		///   被选中的文字的颜色
		/// </summary>
		/// <param name="mColor"></param>
		/// <param name="indexID"></param>
		public void setTextColorCenter(uint mColor, int indexID)
		{
			// Unpacks an ARGB value with alpha in the top byte, then red, green and blue. For
			// 0xFF336699 this gives red 0x33, green 0x66, blue 0x99 and alpha 0xFF. A value like
			// 0x336699 gets alpha 0, which is fully transparent.
			byte red = (byte)((mColor / (256 * 256)) % 256);
			byte green = (byte)((mColor / 256) % 256);
			byte blue = (byte)(mColor % 256);
			byte alpha = (byte)(mColor / (256 * 256 * 256) % 256);
			mRENVETOPickerView.SetTextColorCenter(UIColor.FromRGBA(red, green, blue, alpha), indexID);
		}

	}
}
