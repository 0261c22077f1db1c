/*
 * Checks display settings as a caller changes them. Opening an option screen puts the display into
 * Editing and turns off the filmstrip and status-panel switches; cancelling the screen turns them
 * back on. The status widgets are expected to use the display's own status style. The online image
 * quality set on the display must reach a test sensor, except while that sensor's queue is frozen.
 */
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Sensor;
using Cognex.Telvaren.UserInterface;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    /// <summary>Job 13: display settings as a caller sets them.</summary>
    public class DisplaySettingsTests
    {
        [Fact]
        public void OpenScreenSetsEditingAndDisablesShowFlagsUntilClosed()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("editing");
                // Each counter must rise exactly once when the screen opens and once when it
                // closes, so a duplicate event would fail the test.
                int state = 0, filmstrip = 0, panel = 0;
                f.Display.DisplayStateChanged += delegate { state++; };
                f.Display.ShowFilmstripEnabledChanged += delegate { filmstrip++; };
                f.Display.ShowStatusPanelEnabledChanged += delegate { panel++; };

                // Opening the screen alone, before any input, must switch the state and both show
                // flags.
                f.Display.ShowSelectOptionScreen(0, new[] { "a", "b" }, null);
                Assert.Equal(TelvarenDisplayState.Editing, f.Display.DisplayState);
                Assert.False(f.Display.ShowFilmstripEnabled);
                Assert.False(f.Display.ShowStatusPanelEnabled);
                Assert.Equal(new[] { 1, 1, 1 }, new[] { state, filmstrip, panel });

                // The open screen is reached through the container's CurrentScreen. Clicking its
                // cancel button closes the screen and must undo each change.
                TelvarenScreen screen = ((TelvarenScreenContainer)f.Display.ScreenContainer).CurrentScreen;
                DisplayForm.Find<TelvarenButton>(screen, "btnCancel").PerformClick();
                Assert.Equal(TelvarenDisplayState.Normal, f.Display.DisplayState);
                Assert.True(f.Display.ShowFilmstripEnabled);
                Assert.True(f.Display.ShowStatusPanelEnabled);
                Assert.Equal(new[] { 2, 2, 2 }, new[] { state, filmstrip, panel });
            }
        }

        [Fact]
        public void FreshDisplayShowsTheStatusStyleItReports()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("style");
                // Both controls are looked up by name inside the display, and each must report the
                // display's StatusLevelStyle.
                var status = DisplayForm.Find<TelvarenSystemStatusDisplay>(f.Display, "telvarenSystemStatusDisplay");
                Assert.Equal(f.Display.StatusLevelStyle, status.StatusLevelStyle);
                Assert.Equal(f.Display.StatusLevelStyle, DisplayForm.Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").StatusLevelStyle);
            }
        }

        [Fact]
        public void OnlineImageQualityReachesOfflineUnfrozenSensor()
        {
            using (var f = new DisplayForm())
            {
                // The sensor is fetched by name before connecting, so the test can read the image
                // configuration the display applies to it.
                TelvarenTestSensor sensor = TelvarenTestSensor.GetSensor("quality");
                // The quality is set before connecting, so it must be applied once the connection
                // comes up.
                f.Display.OnlineImageQuality = TelvarenImageQuality.Smooth;
                f.ConnectTest("quality");
                Assert.Equal(TelvarenImageQuality.Smooth, sensor.ImageConfiguration.ImageQuality);

                // A frozen queue asks for high quality; resuming it goes back to the online quality.
                sensor.IsFrozen = true;
                Assert.Equal(TelvarenImageQuality.HighQuality, sensor.ImageConfiguration.ImageQuality);
                sensor.IsFrozen = false;
                // Unfreezing must bring back Smooth rather than leave HighQuality in place.
                Assert.Equal(TelvarenImageQuality.Smooth, sensor.ImageConfiguration.ImageQuality);
            }
        }
    }
}
