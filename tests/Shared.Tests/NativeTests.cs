/*
 * Drives native-backed widgets through their native views and checks each wrapper's reported
 * events and mirrored properties: a three-column picker, a cover flow, a wave seek bar under drags
 * and clamping, the Touch ID wrapper against a preset support type and outcome on the shared
 * native instance, and the map kit's pushed controller and save callback. Each test starts the app
 * first, so the widgets and controllers hang off the main page and its navigation stack.
 */
using System.Collections.Generic;
using CoreGraphics;
using Shared.IOS.TBL;
using UIKit;

namespace Shared.Tests
{
    public class NativeTests
    {
        [Fact]
        public void PickerShowsThreeColumnsAndReportsAPick()
        {
            var page = App.Start();
            var picker = new UIPickerView() { X = 10, Y = 20, Width = 300, Height = 200 };
            page.AddChidren(picker);
            picker.setNPicker(new List<string> { "2025", "2026" }, new List<string> { "1", "2", "3" }, new List<string> { "a", "b" });
            picker.setCurrentItems(1, 2, 0);
            picker.setTextColorCenter(0xff00ff00, 1);
            int[] picked = null;
            picker.OnSelectChangeEvent = (first, second, third) => picked = new[] { first, second, third };
            var native = (RENVETOPickerView)picker.RealView;

            // Picking "b" in the third column selects its index 1 there, while the first two
            // columns keep the items set earlier, so the callback receives 1, 2, 1.
            native.Pick(2, "b");

            Assert.Equal(new[] { 1, 2, 1 }, picked);
            Assert.Equal(0xff00ff00u, App.Argb(native.TextColorCenter(1)));
            Assert.Equal(new CGRect(10, 20, 300, 200), native.Frame);
        }

        [Fact]
        public void CoverFlowFollowsItsFrameAndReportsAPick()
        {
            var page = App.Start();
            var coverFlow = new UICoverFlowView() { X = 5, Y = 6, Width = 300, Height = 100 };
            page.AddChidren(coverFlow);
            var picked = -1;
            coverFlow.OnSelectChangeEvent = index => picked = index;
            var native = (RENVETOCoverFlow)coverFlow.RealView;

            // Centring item 3 natively is reported through OnSelectChangeEvent with that index,
            // and the native frame copies the wrapper's X, Y, Width and Height.
            native.BringItemToCentre(3);

            Assert.Equal(3, picked);
            Assert.Equal(new CGRect(5, 6, 300, 100), native.Frame);
        }

        /// <summary>
        /// Builds a 200 by 40 seek bar ranging 10 to 50 at progress 20 on the main page, with
        /// handlers that log start, progress and stop in the order they fire.
        /// </summary>
        static (WaveSeekBar, RENVETOWaveSeekbar, List<string>) StartSeekBar()
        {
            var bar = new WaveSeekBar() { Width = 200, Height = 40, MinValue = 10, MaxValue = 50, Progress = 20 };
            App.Start().AddChidren(bar);
            var seen = new List<string>();
            bar.OnStartTrackingTouchEvent = (sender, started) => seen.Add("start");
            bar.OnProgressChangedEvent = (sender, progress) => seen.Add("progress " + progress);
            bar.OnStopTrackingTouchEvent = (sender, progress) => seen.Add("stop " + progress);
            return (bar, (RENVETOWaveSeekbar)bar.RealView, seen);
        }

        /// <summary>
        /// Simulates one drag: a touch down at the left edge, a move to x and a lift at x, so the
        /// final x decides the progress.
        /// </summary>
        static void Drag(UIView view, int x)
        {
            view.TouchesBegan(App.Touch(0, 0), new UIEvent());
            view.TouchesMoved(App.Touch(x, 10), new UIEvent());
            view.TouchesEnded(App.Touch(x, 10), new UIEvent());
        }

        [Fact]
        public void WaveSeekBarShowsItsProgressAndLooksAndReportsADrag()
        {
            var (bar, native, seen) = StartSeekBar();
            bar.WaveColor = 0xff0000ff;
            bar.CornerRadius = 4;
            bar.ProgressBarUnitSring = "%";

            Assert.Equal(20, bar.Progress);
            Assert.Equal(0xff0000ffu, App.Argb(native.MWaveProgressBarColor));
            Assert.Equal((4, "%"), (native.MCornerRadius, native.ProgressBarUnitSring));

            // Three quarters across the bar is three quarters of the way from 10 to 50.
            Drag(native, 150);
            // The drag is reported as one start, one progress change and one stop, the last two
            // carrying the new value.
            Assert.Equal(new[] { "start", "progress 40", "stop 40" }, seen);
            Assert.Equal(40, bar.Progress);
        }

        [Fact]
        public void WaveSeekBarKeepsItsProgressInRangeAndIgnoresTouchesWhileNotClickable()
        {
            var (bar, native, seen) = StartSeekBar();

            // Progress is clamped to the range: 80 becomes the maximum 50, 0 becomes the minimum
            // 10, and raising MinValue to 30 lifts the current 10 with it.
            bar.Progress = 80;
            Assert.Equal(50, bar.Progress);
            bar.Progress = 0;
            Assert.Equal(10, bar.Progress);
            bar.MinValue = 30;
            Assert.Equal(30, bar.Progress);

            // With IsClickable off, the same drag raises no events and leaves progress at 30.
            bar.IsClickable = false;
            Drag(native, 150);
            Assert.Empty(seen);
            Assert.Equal(30, bar.Progress);
        }

        /// <summary>
        /// Each row pairs a native support type and outcome with the wrapper's enum values they
        /// must map to, including lockout to TouchIDLockout.
        /// </summary>
        [Theory]
        [InlineData(RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeTouchID, TouchIDUtils.TouchIDSupperType.TouchID, RENVETOTouchIDState.RENVETOTouchIDStateSuccess, TouchIDUtils.TouchIDState.Success)]
        [InlineData(RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeFaceID, TouchIDUtils.TouchIDSupperType.FaceID, RENVETOTouchIDState.RENVETOTouchIDStateInputPassword, TouchIDUtils.TouchIDState.InputPassword)]
        [InlineData(RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeTouchID, TouchIDUtils.TouchIDSupperType.TouchID, RENVETOTouchIDState.RENVETOTouchIDStateLockout, TouchIDUtils.TouchIDState.TouchIDLockout)]
        public void TouchIDReportsTheDevicesTypeAndThePersonsOutcome(RENVETOTouchIDSupperType device, TouchIDUtils.TouchIDSupperType type, RENVETOTouchIDState outcome, TouchIDUtils.TouchIDState state)
        {
            App.Start();
            RENVETOTouchID.SharedInstance.RENVETO_canSupperBiometrics = device;
            RENVETOTouchID.SharedInstance.Outcome = outcome;
            var seen = new List<TouchIDUtils.TouchIDState>();
            TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent = (sender, reported) => seen.Add(reported);

            // Showing the prompt reports exactly one state and passes the title and reason on to
            // the native instance.
            TouchIDUtils.Instance.showTouchIDWithDescribe("Title", "Reason");

            Assert.Equal(type, TouchIDUtils.getTouchIDSupperType());
            Assert.Equal(new[] { state }, seen);
            Assert.Equal(("Title", "Reason"), (RENVETOTouchID.SharedInstance.ShownTitle, RENVETOTouchID.SharedInstance.ShownReason));
        }

        [Fact]
        public void TouchIDWithoutASensorIsNotSupportedAndShowsTheDefaultTexts()
        {
            App.Start();
            RENVETOTouchID.SharedInstance.RENVETO_canSupperBiometrics = RENVETOTouchIDSupperType.RENVETOTouchIDSupperTypeNone;
            RENVETOTouchID.SharedInstance.Outcome = RENVETOTouchIDState.RENVETOTouchIDStateSuccess;
            var seen = new List<TouchIDUtils.TouchIDState>();
            TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent = (sender, reported) => seen.Add(reported);

            // With no sensor the preset success outcome is not reported; NotSupport is, and a null
            // title and reason fall back to the wrapper's default texts.
            TouchIDUtils.Instance.showTouchIDWithDescribe(null, null);

            Assert.Equal(TouchIDUtils.TouchIDSupperType.None, TouchIDUtils.getTouchIDSupperType());
            Assert.Equal(new[] { TouchIDUtils.TouchIDState.NotSupport }, seen);
            Assert.Equal(("输入密码验证", "通过Home键验证已有指纹"), (RENVETOTouchID.SharedInstance.ShownTitle, RENVETOTouchID.SharedInstance.ShownReason));
        }

        /// <summary>
        /// Opens the map with home named Home at the given coordinates and radius 800, and returns
        /// the controller pushed on top of the navigation stack together with a log of every saved
        /// place.
        /// </summary>
        static (GDMapViewController, List<(double, double, int, string)>) ShowMap(double latitude, double longitude)
        {
            App.Start();
            var saved = new List<(double, double, int, string)>();
            GDMapKit.Show((lat, lon, radius, name) => saved.Add((lat, lon, radius, name)), "Home", true, latitude, longitude, 800);
            return ((GDMapViewController)Application.currentVC.NavigationController.TopViewController, saved);
        }

        [Fact]
        public void GDMapKitPushesTheMapWithItsHomeAndCallsBackWithTheSavedPlace()
        {
            GDMapKit.setGDApiKey("key");
            Assert.Equal("key", AMapServices.SharedServices.ApiKey);
            var (map, saved) = ShowMap(30.5, 120.25);
            Assert.Equal("Home", map.TitleName);

            // Save with no arguments saves the preset home with an empty name, while the explicit
            // overload saves its own coordinates and name; both keep radius 800.
            map.Save();
            map.Save(31, 121, "Office");

            Assert.Equal(new[] { (30.5, 120.25, 800, ""), (31.0, 121.0, 800, "Office") }, saved);
        }

        [Fact]
        public void GDMapKitPresetsNoHomeForAZeroCoordinate()
        {
            var (map, saved) = ShowMap(0, 120.25);

            // A zero latitude means no home is preset, so saving without arguments yields zero
            // coordinates, zero radius and an empty name.
            map.Save();

            Assert.Equal(new[] { (0.0, 0.0, 0, "") }, saved);
        }
    }
}
