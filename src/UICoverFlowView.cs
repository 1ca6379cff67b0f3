/*
 * Wraps a native cover-flow control in the shared View type. The native object lives in the base
 * uiView, and selection callbacks reach OnSelectChangeEvent as an int index. Every position or
 * size change rebuilds the native frame.
 */
using System;
using CoreGraphics;
using Shared.IOS.TBL;
using UIKit;


namespace Shared
{
	public class UICoverFlowView : View
	{

		public Action<int> OnSelectChangeEvent;


		private OnSelectChangeListener mOnSelectChangeListener;

		public class OnSelectChangeListener : SelectItemDelegate
		{

			/// <summary>
			/// Weak reference, so the native delegate does not keep the wrapping view alive.
			/// </summary>
			[Weak]
			UICoverFlowView _UICoverFlowView;
			public OnSelectChangeListener(UICoverFlowView view)
			{
				_UICoverFlowView = view;
			}

			public override void OnSelectItem(nint mSelectIndex)
			{
				_UICoverFlowView.OnSelectChangeEvent?.Invoke((int)mSelectIndex);
			}
		}

		RENVETOCoverFlow mRENVETOCoverFlow
		{
			get { return uiView as RENVETOCoverFlow; }
			set { uiView = value; }
		}

		public UICoverFlowView()
		{

			mRENVETOCoverFlow = new RENVETOCoverFlow();
			mRENVETOCoverFlow.MSelectItemDelegate = new OnSelectChangeListener(this);


		}

		/// <summary>
		/// Each X, Y, Width and Height setter calls this. Setting all four therefore reinitializes
		/// the frame four times, each time with the values current at that step.
		/// </summary>
		void RefreshFrame()
		{

			mRENVETOCoverFlow.InitWithFrameArc(new CGRect((float)X, (float)Y, (float)Width, (float)Height));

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



	}
}
