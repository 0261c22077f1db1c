/*
 * Drives the adjust image screen, the zoom/pan screen and filmstrip image saving against test
 * sensors, checking the sensor state each action leaves. OK keeps changes, Cancel restores what
 * the screen found on opening, and resuming a frozen queue resets zoom. Freeze connects, acquires
 * three images and freezes the queue on the middle slot. SaveTest runs each save case inside a
 * fresh temporary folder set as SavePath, and deletes that folder even when the case fails.
 * Several steps pump messages or poll with a WinForms timer, because dialogs open while a button
 * click is still being handled.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.Telvaren.Components.Internal;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Sensor;
using Cognex.Telvaren.UserInterface;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    /// <summary>Jobs 5-7: the adjust image and zoom/pan screens, the filmstrip and image saving, driven by their buttons.</summary>
    public class OperatorScreenTests
    {
        [Fact]
        public void RotateOnAdjustImageScreenIsKeptByOkAndUndoneByCancel()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("adjust");
                // GetSensor is looked up by the same host name that was passed to ConnectTest.
                TelvarenTestSensor sensor = TelvarenTestSensor.GetSensor("adjust");

                DisplayForm.Click(f.Display, "btnAdjustImage");
                TelvarenScreen screen = f.Screen;
                Assert.IsType<TelvarenAdjustImageScreen>(screen);
                // Rotation reaches the sensor at once, a quarter turn clockwise per click, not
                // only when the screen closes.
                DisplayForm.Click(screen, "btnRotateCW");
                Assert.Equal(90, sensor.RotateAngle);
                DisplayForm.Click(screen, "btnOK");
                Assert.Null(f.Screen);
                Assert.Equal(90, sensor.RotateAngle);

                DisplayForm.Click(f.Display, "btnAdjustImage");
                DisplayForm.Click(f.Screen, "btnRotateCW");
                Assert.Equal(180, sensor.RotateAngle);
                // Cancel turns 180 back to the 90 the screen opened with.
                DisplayForm.Click(f.Screen, "btnCancel");
                Assert.Null(f.Screen);
                Assert.Equal(90, sensor.RotateAngle);
                sensor.LoadSystemSettings(); // OK saved the quarter turn
                Assert.Equal(90, sensor.RotateAngle);
            }
        }

        [Fact]
        public void FocusAsksBeforeTakingAnOnlineSensorOfflineAndClosingEndsLiveAcquisition()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("focus");
                TelvarenTestSensor sensor = TelvarenTestSensor.GetSensor("focus");
                // With the sensor soft online, Focus must ask for confirmation before taking it
                // offline.
                sensor.SoftOnline = TelvarenCondition.True;
                f.Display.LiveImageQuality = TelvarenImageQuality.Smooth;
                DisplayForm.Click(f.Display, "btnAdjustImage");
                TelvarenScreen screen = f.Screen;

                DisplayForm.Click(screen, "btnFocus");
                // Answering No leaves the Focus button unlatched and the sensor online.
                DisplayForm.Click(f.Screen, "btnNo");
                Assert.False(DisplayForm.Find<TelvarenButton>(screen, "btnFocus").Latched);
                Assert.Equal(TelvarenCondition.True, sensor.SoftOnline);

                DisplayForm.Click(screen, "btnFocus");
                DisplayForm.Click(f.Screen, "btnYes");
                // After Yes the confirmation closes but the adjust screen stays shown, now
                // acquiring live with the display's Smooth quality.
                Assert.Same(screen, f.Screen);
                Assert.Equal(TelvarenCondition.False, sensor.SoftOnline);
                Assert.Equal(TelvarenCondition.True, sensor.LiveAcquisition);
                Assert.Equal(TelvarenImageQuality.Smooth, sensor.ImageConfiguration.ImageQuality);

                // Closing the screen, even by Cancel, ends live acquisition.
                DisplayForm.Click(screen, "btnCancel");
                Assert.Equal(TelvarenCondition.False, sensor.LiveAcquisition);

                // A screen built before its sensor connects shows Focus once the services appear.
                var connection = new TelvarenSystemConnection(new TelvarenNamedItem("late", "late", "late"), new TelvarenConnectionInfo("Test@late, admin").ToConnectString());
                // Built by hand around one connection that is not yet connected, so Focus starts
                // hidden.
                var late = new TelvarenAdjustImageScreen(new[] { connection }, TelvarenOperatorControls.Focus, TelvarenImageQuality.Smooth, TelvarenStatusLevelStyle.Default);
                f.Display.ScreenContainer.ShowScreen(late, null);
                Assert.False(DisplayForm.Find<TelvarenButton>(late, "btnFocus").Visible);
                // Connecting after the screen is shown must reveal Focus without rebuilding the
                // screen.
                connection.BeginConnect("admin", "");
                DisplayForm.WaitFor(() => connection.ConnectionState == TelvarenConnectionState.Online, "online");
                DisplayForm.Pump();
                Assert.True(DisplayForm.Find<TelvarenButton>(late, "btnFocus").Visible);
                DisplayForm.Click(late, "btnCancel");
                // The test created this connection itself, so it disposes it too.
                connection.Dispose();
            }
        }

        [Fact]
        public void ZoomInOnFrozenQueueIsUndoneByCancel()
        {
            using (var f = new DisplayForm())
            {
                TelvarenTestSensor sensor = Freeze(f, "zoom");
                TelvarenZoomMode mode = sensor.ZoomMode;

                DisplayForm.Click(f.Display, "btnZoomPanFilmstrip");
                TelvarenScreen screen = f.Screen;
                Assert.IsType<TelvarenZoomPanScreen>(screen);
                // On a fresh sensor the selector shows index 0; zooming in switches the sensor to
                // Manual, with a region narrower than the full image.
                Assert.Equal(0, DisplayForm.Find<TelvarenSelector>(screen, "selZoomMode").SelectedIndex);
                DisplayForm.Click(screen, "btnZoomIn");
                Assert.Equal(TelvarenZoomMode.Manual, sensor.ZoomMode);
                Assert.True(sensor.ROISize.X < TelvarenTestSensor.ImageWidth);
                DisplayForm.Click(screen, "btnCancel");
                Assert.Null(f.Screen);
                Assert.Equal(mode, sensor.ZoomMode);

                DisplayForm.Click(f.Display, "btnZoomPanFilmstrip");
                // Choice 1 stands for ZoomToFill, and reopening the screen shows that selection
                // again.
                DisplayForm.Find<TelvarenSelector>(f.Screen, "selZoomMode").PressChoice(1);
                DisplayForm.Click(f.Screen, "btnOK");
                Assert.Equal(TelvarenZoomMode.ZoomToFill, sensor.ZoomMode);
                DisplayForm.Click(f.Display, "btnZoomPanFilmstrip");
                Assert.Equal(1, DisplayForm.Find<TelvarenSelector>(f.Screen, "selZoomMode").SelectedIndex);

                // A screen given no connections binds nothing and still closes.
                var empty = new TelvarenZoomPanScreen(null, TelvarenStatusLevelStyle.Default);
                TelvarenDialogResult closed = TelvarenDialogResult.None;
                f.Display.ScreenContainer.ShowScreen(empty, r => closed = r);
                DisplayForm.Click(empty, "btnOK");
                // OK on this screen reports Yes, not OK, to the close callback.
                Assert.Equal(TelvarenDialogResult.Yes, closed);
            }
        }

        [Fact]
        public void ZoomKeptByOkSurvivesReopeningAndResumingTheQueueUndoesIt()
        {
            using (var f = new DisplayForm())
            {
                TelvarenTestSensor sensor = Freeze(f, "zoomok");
                TelvarenZoomMode mode = sensor.ZoomMode;
                DisplayForm.Click(f.Display, "btnZoomPanFilmstrip");
                // Zooming out at full view is expected to leave the zoom mode unchanged.
                DisplayForm.Click(f.Screen, "btnZoomOut");
                Assert.Equal(mode, sensor.ZoomMode);
                DisplayForm.Click(f.Screen, "btnZoomIn");
                DisplayForm.Click(f.Screen, "btnZoomIn");
                DisplayForm.Click(f.Screen, "btnOK");
                // Records the region width after two zoom steps, so the reopened screen can be
                // compared with it.
                float zoomed = sensor.ROISize.X;
                Assert.True(zoomed < TelvarenTestSensor.ImageWidth);

                DisplayForm.Click(f.Display, "btnZoomPanFilmstrip");
                // Reopening starts from the kept zoom rather than resetting it, and a further step
                // narrows the region more.
                Assert.Equal(zoomed, sensor.ROISize.X);
                DisplayForm.Click(f.Screen, "btnZoomIn");
                DisplayForm.Click(f.Screen, "btnOK");
                Assert.True(sensor.ROISize.X < zoomed);

                // Selecting the frozen slot again resumes the queue, and that restores the zoom
                // mode from before the test.
                DisplayForm.Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").SelectSlot(1);
                DisplayForm.Pump();
                Assert.False(sensor.IsFrozen);
                Assert.Equal(mode, sensor.ZoomMode);
            }
        }

        [Fact]
        public void SaveAllImagesOfFrozenQueueWritesOneBitmapPerSlotAndRefusesParentFolderNames()
        {
            SaveTest("save", (f, sensor, dir) =>
            {
                DisplayForm.Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").PressSaveImages();
                DisplayForm.Pump();
                var entry = Assert.IsType<TelvarenTextEntryScreen>(f.Screen);
                // A name containing ".." is rejected as soon as it is set: the status shows the
                // parent-folder message and OK is disabled.
                entry.Text = "a..b";
                Assert.Equal(Strings.ImageNameReferencesParentFolder, DisplayForm.Find<TelvarenLabel>(entry, "lblStatus").Text);
                Assert.False(DisplayForm.Find<TelvarenButton>(entry, "btnOk").Enabled);
                entry.Text = "set";
                DisplayForm.Click(entry, "btnOk");

                Assert.Equal(Strings.SaveImagesCompleted, Message(f));
                DisplayForm.Click(f.Screen, "btnOK");
                string[] files = Directory.GetFiles(dir);
                Array.Sort(files);
                // Each of the three slots becomes name_NN.bmp, numbered from 01; sorting makes the
                // order independent of the file system.
                Assert.Equal(new[] { "set_01.bmp", "set_02.bmp", "set_03.bmp" }, Array.ConvertAll(files, Path.GetFileName));
                foreach (string file in files)
                    using (var bitmap = new Bitmap(file))
                        Assert.Equal(new Size(TelvarenTestSensor.ImageWidth, TelvarenTestSensor.ImageHeight), bitmap.Size);
                // The frozen slot is shown again, and its file holds its pixels.
                using (Bitmap shown = sensor.DisplayImage)
                using (var saved = new Bitmap(files[1]))
                    for (int x = 0; x < shown.Width; x += 50)
                        Assert.Equal(shown.GetPixel(x, x / 2).ToArgb(), saved.GetPixel(x, x / 2).ToArgb());
            });
        }

        [Fact]
        public void RefusingToOverwriteAnExistingFileStopsTheSave()
        {
            SaveTest("overwrite", (f, sensor, dir) =>
            {
                // Plants a file under the name the first slot would get, so the save runs into an
                // existing file.
                File.WriteAllText(Path.Combine(dir, "old_01.bmp"), "old");
                string asked = null;
                // The overwrite question opens while the OK click is still being handled. This
                // timer therefore polls every 20 ms from the message loop, records the question
                // and answers No once btnNo exists.
                var answer = new Timer { Interval = 20 };
                answer.Tick += delegate
                {
                    Control[] no = f.Screen.Controls.Find("btnNo", true);
                    if (no.Length == 0) return;
                    answer.Stop();
                    asked = Message(f);
                    ((TelvarenButton)no[0]).PerformClick();
                };
                DisplayForm.Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").PressSaveImages();
                DisplayForm.Pump();
                var entry = (TelvarenTextEntryScreen)f.Screen;
                entry.Text = "old";
                answer.Start();
                DisplayForm.Click(entry, "btnOk");
                answer.Dispose();

                // The question names the file without its extension, and refusing stops the whole
                // save with a failure message.
                Assert.Equal(string.Format(Strings.ImageAlreadyExists, "old_01"), asked);
                Assert.Equal(Strings.FailedToSaveAllImages, Message(f));
                Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "old_01.bmp")));
                // The planted file keeps its content, and nothing else was written.
                Assert.Single(Directory.GetFiles(dir));
            });
        }

        [Fact]
        public void ConfiguredFileNameSavesTheShownImageWithoutPromptsAndAMissingFolderIsReported()
        {
            SaveTest("silent", (f, sensor, dir) =>
            {
                TelvarenImageSaveSettings settings = f.Display.ImageSaveSettings;
                settings.FileName = "part";
                settings.SaveAllImages = false;
                // A configured name, silent mode and saving only the shown image together write
                // part.bmp without any screen.
                settings.SilentMode = true;
                var filmstrip = DisplayForm.Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip");
                filmstrip.PressSaveImages();
                DisplayForm.Pump();
                Assert.Null(f.Screen);
                Assert.Equal(new[] { Path.Combine(dir, "part.bmp") }, Directory.GetFiles(dir));

                // The first answer and two retries bring a colour band, the third retry the asked one.
                int pushes = 0;
                // Acts only while a save is running, and only when the format differs from the one
                // this push is meant to deliver.
                EventHandler refuse = delegate
                {
                    TelvarenImageConfiguration c = sensor.ImageConfiguration;
                    TelvarenPixelFormat given = pushes < 3 ? TelvarenPixelFormat.Bgr24 : TelvarenPixelFormat.Mono8;
                    if (sensor.IsSaving && c.PixelFormat != given) { c.PixelFormat = given; sensor.ImageConfiguration = c; }
                };
                // A changed shown configuration makes the saver ask the sensor again instead of reusing its last image.
                TelvarenImageConfiguration shown = sensor.ImageConfiguration;
                // Shrinking the valid height to 10 rows is enough to make the shown configuration
                // differ.
                shown.ValidBounds.SizeY = 10;
                sensor.ImageConfiguration = shown;
                var push = new Timer { Interval = 20 };
                // Each tick requests another queued image while a save is running and counts it;
                // the timer is stopped during the tick so ticks cannot nest while the request
                // runs.
                push.Tick += delegate { push.Stop(); if (sensor.IsSaving) { pushes++; sensor.RequestQueuedImage(); } push.Start(); };
                sensor.UpdateReceived += refuse;
                push.Start();
                settings.FileName = "late";
                // The assertions right after this call read the file without pumping, so the save
                // is expected to finish before the call returns; that is why images are pushed
                // from the timer.
                filmstrip.PressSaveImages();
                push.Dispose();
                sensor.UpdateReceived -= refuse;
                Assert.Null(f.Screen);
                using (var bitmap = new Bitmap(Path.Combine(dir, "late.bmp")))
                    Assert.Equal(new Size(TelvarenTestSensor.ImageWidth, TelvarenTestSensor.ImageHeight), bitmap.Size);

                // A save path that does not exist is reported with the full-device error message.
                settings.SavePath = Path.Combine(dir, "missing");
                filmstrip.PressSaveImages();
                DisplayForm.Pump();
                Assert.Equal(Strings.ErrorWritingImagesFullDevice, Message(f));
            });
        }

        /// <summary>Connects, triggers three images and freezes the queue on the second by the filmstrip.</summary>
        static TelvarenTestSensor Freeze(DisplayForm f, string host)
        {
            f.ConnectTest(host);
            TelvarenTestSensor sensor = TelvarenTestSensor.GetSensor(host);
            // Three acquisitions fill three filmstrip slots, and selecting index 1 freezes the
            // queue on the middle one.
            for (int i = 0; i < 3; i++) sensor.Acquire();
            DisplayForm.Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").SelectSlot(1);
            DisplayForm.Pump();
            Assert.True(sensor.IsFrozen);
            return sensor;
        }

        static void SaveTest(string host, Action<DisplayForm, TelvarenTestSensor, string> test)
        {
            // A GUID in the folder name keeps runs and cases from sharing a folder.
            string dir = Path.Combine(Path.GetTempPath(), host + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var f = new DisplayForm())
                {
                    f.Display.ImageSaveSettings.SavePath = dir;
                    // The using block ends before finally runs, so the display is disposed before
                    // the folder and its files are deleted.
                    test(f, Freeze(f, host), dir);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Reads the message label of whichever screen is on top at the time of the call.
        /// </summary>
        static string Message(DisplayForm f)
        {
            return DisplayForm.Find<TelvarenLabel>(f.Screen, "lblMessage").Text;
        }
    }
}
