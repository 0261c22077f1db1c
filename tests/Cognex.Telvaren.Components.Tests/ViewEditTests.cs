/*
 * Exercises the display's view edit screen over a Region view. ShowRegionView connects with a host
 * name given by each test, selects the view and returns the display's view control. RegionView
 * takes the first child of that control's aggregate view, whose own children are a zoom/pan view
 * and a graphics view. Key calls the protected OnKeyDown through reflection to feed keys to a
 * screen. One test reaches the edit screen by touching a region; the other opens it through
 * ITelvarenEditService.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Components.Internal;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Sensor;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class ViewEditTests
    {
        /// <summary>Connects, shows the Region view and returns the display's view control.</summary>
        static TelvarenViewControl ShowRegionView(DisplayForm f, string host)
        {
            f.ConnectTest(host);
            f.Display.SelectView(TelvarenTestSensor.RegionView);
            DisplayForm.Pump(200);
            return (TelvarenViewControl)f.Display.Controls.Find("telvarenViewControl", true)[0];
        }

        static TelvarenAggregateView RegionView(TelvarenViewControl control)
        {
            // Both casts assume the control's view is an aggregate whose first child is also an
            // aggregate.
            return (TelvarenAggregateView)((TelvarenAggregateView)control.View).GetViews()[0];
        }

        static void Key(TelvarenScreen screen, Keys key)
        {
            // OnKeyDown is protected on Control, so reflection calls it on the screen directly,
            // whatever has focus.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { new KeyEventArgs(key) });
            DisplayForm.Pump(20);
        }

        [Fact]
        public void NudgingTheTouchedRegionMovesItsFieldAndOffImageDisablesOk()
        {
            using (var f = new DisplayForm())
            {
                TelvarenViewControl control = ShowRegionView(f, "nudge");
                TelvarenAggregateView view = RegionView(control);
                Rectangle bounds = control.ClientRectangle;
                // Shrinking by the border's total size on every side gives the area the views draw
                // in, which the transform needs.
                bounds.Inflate(-control.Border.TotalSize, -control.Border.TotalSize);
                // Maps the image point (150, 150), which the test treats as lying inside a region,
                // to screen coordinates for the touch.
                RectangleF onScreen = ((TelvarenZoomPanView)view.GetViews()[0]).GetTransform(bounds).ToScreen(new RectangleF(150, 150, 1, 1));
                // A touch near the corner hits no region, so no screen opens.
                control.Touch(new Point(2, 2));
                Assert.Null(f.Screen);
                control.Touch(Point.Round(onScreen.Location));
                DisplayForm.Pump();
                TelvarenScreen screen = f.Screen;
                Assert.IsType<TelvarenViewEditScreen>(screen);
                Assert.Equal(TelvarenDisplayState.Editing, f.Display.DisplayState);
                // The touched region becomes the graphics view's selected handle.
                var region = (TelvarenTestRegion)((TelvarenGraphicsView)view.GetViews()[1]).SelectedHandle;
                var x = DisplayForm.Find<TelvarenEditNumberControl>(f.Screen, "nedFeedback2a");
                Assert.True(x.Visible);

                // An east nudge moves the region one pixel right, from 100 to 101, and the number
                // control shows the same value.
                DisplayForm.Click(f.Screen, "btnNudgeE");
                Assert.Equal(101, region.Rectangle.X);
                Assert.Equal(101, x.Value);

                x.EditValue(500);                // the region's right edge passes the image's
                DisplayForm.Pump(20);
                // Even off the image the region takes the value, but OK is disabled, the off-image
                // label shows and Enter leaves the screen open.
                Assert.Equal(500, region.Rectangle.X);
                Assert.False(DisplayForm.Find<TelvarenButton>(f.Screen, "btnOK").Enabled);
                Assert.True(DisplayForm.Find<TelvarenLabel>(f.Screen, "lblOffImage").Visible);
                Key(screen, Keys.Enter);
                Assert.Same(screen, f.Screen);

                // At 300 the region fits again, so OK enables and Enter closes the screen, keeping
                // the new position.
                x.EditValue(300);
                Assert.True(DisplayForm.Find<TelvarenButton>(f.Screen, "btnOK").Enabled);
                Key(screen, Keys.Enter);
                Assert.Null(f.Screen);
                Assert.Equal(300, region.Rectangle.X);
            }
        }

        [Fact]
        public void BeginEditOfAViewShowsTheRequestedButtonsReportsThePressedOneAndRestoresZoom()
        {
            using (var f = new DisplayForm())
            {
                TelvarenAggregateView view = RegionView(ShowRegionView(f, "buttons"));
                var edit = (ITelvarenEditService)f.Display.GetService(typeof(ITelvarenEditService));
                Assert.True(edit.CanEdit(view));
                var result = TelvarenDialogResult.None;
                // The flags pick the buttons the screen shows; the callback records whichever one
                // is pressed.
                edit.BeginEdit(view, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel | TelvarenDialogResult.Retry, "Edit", r => result = r);
                DisplayForm.Pump();
                // With no handle selected, this button reads SelectHandle and the nudge buttons
                // are hidden; pressing it selects a handle and shows them.
                Assert.Equal(Strings.SelectHandle, DisplayForm.Find<TelvarenButton>(f.Screen, "btnNextHandle").Text);
                Assert.False(DisplayForm.Find<TelvarenButton>(f.Screen, "btnNudgeE").Visible);

                DisplayForm.Click(f.Screen, "btnNextHandle");
                Assert.True(DisplayForm.Find<TelvarenButton>(f.Screen, "btnNudgeE").Visible);
                var zoom = (ITelvarenZoomPanSettingsService)f.Display.GetService(typeof(ITelvarenZoomPanSettingsService));
                // The mode is saved first because zooming in on the zoom/pan screen switches it to
                // Manual.
                TelvarenZoomMode mode = zoom.ZoomMode;
                DisplayForm.Click(f.Screen, "btnZoomPan");
                DisplayForm.Click(f.Screen, "btnZoomIn");
                DisplayForm.Click(f.Screen, "btnOK");   // of the zoom/pan screen
                Assert.Equal(TelvarenZoomMode.Manual, zoom.ZoomMode);

                DisplayForm.Click(f.Screen, "btnRetry");
                Assert.Equal(TelvarenDialogResult.Retry, result);
                Assert.Equal(mode, zoom.ZoomMode);           // the edit screen restores the zoom it found
            }
        }
    }
}
