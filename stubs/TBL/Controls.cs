// Stand-in for the native control library (Shared.IOS.TBL): small working replacements for its picker,
// wave seek bar and cover flow, written from how this library calls them. Nothing is drawn; each keeps
// its state and answers a person's pick, or a drag of its touches, through its delegate.
using System;
using CoreGraphics;
using Foundation;
using UIKit;

namespace Shared.IOS.TBL
{
    public class RENVETOPickerviewChangedDelegate : NSObject
    {
        public virtual void SelectIndex2(nint selectIndex1, nint selectIndex2, nint selectIndex3)
        {
        }
    }

    /// <summary>
    /// Three columns of text, each with its selected row and the colour of the text at its centre.
    /// </summary>
    public class RENVETOPickerView : UIView
    {
        readonly NSArray[] columns = new NSArray[3];
        readonly nint[] currentItems = new nint[3];
        readonly UIColor[] textColorsCenter = new UIColor[3];

        public RENVETOPickerviewChangedDelegate MChangedDelegate { get; set; }

        public void InitWithFrameArc(CGRect frame)
        {
            Frame = frame;
        }

        public void SetNPicker(NSArray first, NSArray second, NSArray third)
        {
            columns[0] = first;
            columns[1] = second;
            columns[2] = third;
        }

        public void SetCurrentItems(nint first, nint second, nint third)
        {
            currentItems[0] = first;
            currentItems[1] = second;
            currentItems[2] = third;
        }

        public void SetTextColorCenter(UIColor color, nint column)
        {
            textColorsCenter[column] = color;
        }

        public UIColor TextColorCenter(nint column)
        {
            return textColorsCenter[column];
        }

        /// <summary>
        /// A person's pick of the row that shows text in a column; a text that the column lacks
        /// can't be picked.
        /// </summary>
        public void Pick(nint column, string text)
        {
            var row = Array.IndexOf(columns[column].items, text);
            if (row < 0)
                return;
            currentItems[column] = row;
            MChangedDelegate?.SelectIndex2(currentItems[0], currentItems[1], currentItems[2]);
        }
    }

    public class RENVETOWaveSeekbarProgressChangedDelegate : NSObject
    {
        public virtual void OnProgressChanged(int mProgress)
        {
        }
        public virtual void OnStartTrackingTouch()
        {
        }
        public virtual void OnStopTrackingTouch(int mProgress)
        {
        }
    }

    /// <summary>
    /// A progress between a minimum and a maximum, dragged by a finger across the bar's width.
    /// </summary>
    public class RENVETOWaveSeekbar : UIView
    {
        float minValue;
        float maxValue = 100;

        public RENVETOWaveSeekbarProgressChangedDelegate MProgressChangedDelegate { get; set; }
        public int MProgress { get; private set; }
        public string ProgressBarUnitSring { get; private set; }
        public int BorderWidth { get; private set; }
        public int WavePadding { get; private set; }
        public UIColor MWaveProgressBarColor { get; set; }
        public UIColor MWaveBorderColor { get; set; }
        public UIColor MProgressTextColor { get; set; }
        public int MCornerRadius { get; set; }
        public int MProgressTextSize { get; set; }
        public bool IsClickable { get; set; } = true;
        public bool IsProgressTextShow { get; set; } = true;

        public void InitWithFrameWaveSeekBar(CGRect frame)
        {
            Frame = frame;
        }

        public void SetMinAndMaxValue(float min, float max)
        {
            minValue = min;
            maxValue = max;
            SetProgress(MProgress);
        }

        /// <summary>
        /// Kept within the minimum and the maximum.
        /// </summary>
        public void SetProgress(int progress)
        {
            MProgress = (int)Math.Clamp(progress, minValue, maxValue);
        }

        public void SetProgressBarUnitSring(string unit)
        {
            ProgressBarUnitSring = unit;
        }

        public void SetBorderWidth(int width)
        {
            BorderWidth = width;
        }

        public void SetWavePadding(int padding)
        {
            WavePadding = padding;
        }

        public override void TouchesBegan(NSSet touches, UIEvent evt)
        {
            if (IsClickable)
                MProgressChangedDelegate?.OnStartTrackingTouch();
        }

        /// <summary>
        /// The finger's x across the bar's width sets the progress between the minimum and the maximum.
        /// </summary>
        public override void TouchesMoved(NSSet touches, UIEvent evt)
        {
            if (!IsClickable)
                return;
            var x = (touches.AnyObject as UITouch).LocationInView(this).X;
            SetProgress((int)Math.Round(minValue + (maxValue - minValue) * (float)(x / Frame.Width)));
            MProgressChangedDelegate?.OnProgressChanged(MProgress);
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
            if (IsClickable)
                MProgressChangedDelegate?.OnStopTrackingTouch(MProgress);
        }
    }

    public class SelectItemDelegate : NSObject
    {
        public virtual void OnSelectItem(nint mSelectIndex)
        {
        }
    }

    /// <summary>
    /// A carousel: the item that a person brings to its centre is selected.
    /// </summary>
    public class RENVETOCoverFlow : UIView
    {
        public SelectItemDelegate MSelectItemDelegate { get; set; }

        public void InitWithFrameArc(CGRect frame)
        {
            Frame = frame;
        }

        /// <summary>
        /// A person's swipe that brings an item to the centre.
        /// </summary>
        public void BringItemToCentre(nint index)
        {
            MSelectItemDelegate?.OnSelectItem(index);
        }
    }
}
