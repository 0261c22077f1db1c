using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.Telvaren.Components.Internal;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Sensor;
using Cognex.Telvaren.UserInterface;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    /// <summary>Jobs 5-7: the adjust image and zoom/pan screens, the filmstrip and image saving, driven by their buttons.</summary>
    public class OperatorScreenTests
    {
        static TelvarenScreen Current(DisplayForm f)
        {
            return ((TelvarenScreenContainer)f.Display.ScreenContainer).CurrentScreen;
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            Control[] found = root.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found");
            return (T)found[0];
        }

        static void Click(Control root, string name)
        {
            var button = Find<TelvarenButton>(root, name);
            Assert.True(button.Enabled, name + " is disabled");
            button.PerformClick();
            DisplayForm.Pump();
        }

        [Fact]
        public void RotateOnAdjustImageScreenIsKeptByOkAndUndoneByCancel()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("i6-adjust");
                TelvarenTestSensor sensor = TelvarenTestSensor.GetSensor("i6-adjust");

                Click(f.Display, "btnAdjustImage");
                TelvarenScreen screen = Current(f);
                Assert.IsType<TelvarenAdjustImageScreen>(screen);
                Click(screen, "btnRotateCW");
                Assert.Equal(90, sensor.RotateAngle);
                Click(screen, "btnOK");
                Assert.Null(Current(f));
                Assert.Equal(90, sensor.RotateAngle);

                Click(f.Display, "btnAdjustImage");
                Click(Current(f), "btnRotateCW");
                Assert.Equal(180, sensor.RotateAngle);
                Click(Current(f), "btnCancel");
                Assert.Null(Current(f));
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
                f.ConnectTest("i6-focus");
                TelvarenTestSensor sensor = TelvarenTestSensor.GetSensor("i6-focus");
                sensor.SoftOnline = TelvarenCondition.True;
                f.Display.LiveImageQuality = TelvarenImageQuality.Smooth;
                Click(f.Display, "btnAdjustImage");
                TelvarenScreen screen = Current(f);

                Click(screen, "btnFocus");
                Click(Current(f), "btnNo");
                Assert.False(Find<TelvarenButton>(screen, "btnFocus").Latched);
                Assert.Equal(TelvarenCondition.True, sensor.SoftOnline);

                Click(screen, "btnFocus");
                Click(Current(f), "btnYes");
                Assert.Same(screen, Current(f));
                Assert.Equal(TelvarenCondition.False, sensor.SoftOnline);
                Assert.Equal(TelvarenCondition.True, sensor.LiveAcquisition);
                Assert.Equal(TelvarenImageQuality.Smooth, sensor.ImageConfiguration.ImageQuality);

                Click(screen, "btnCancel");
                Assert.Equal(TelvarenCondition.False, sensor.LiveAcquisition);
            }
        }

        [Fact]
        public void ZoomInOnFrozenQueueIsUndoneByCancel()
        {
            using (var f = new DisplayForm())
            {
                TelvarenTestSensor sensor = Freeze(f, "i6-zoom");
                TelvarenZoomMode mode = sensor.ZoomMode;

                Click(f.Display, "btnZoomPanFilmstrip");
                TelvarenScreen screen = Current(f);
                Assert.IsType<TelvarenZoomPanScreen>(screen);
                Click(screen, "btnZoomIn");
                Assert.Equal(TelvarenZoomMode.Manual, sensor.ZoomMode);
                Assert.True(sensor.ROISize.X < TelvarenTestSensor.ImageWidth);
                Click(screen, "btnCancel");
                Assert.Null(Current(f));
                Assert.Equal(mode, sensor.ZoomMode);
            }
        }

        [Fact]
        public void ZoomKeptByOkSurvivesReopeningAndResumingTheQueueUndoesIt()
        {
            using (var f = new DisplayForm())
            {
                TelvarenTestSensor sensor = Freeze(f, "i6-zoomok");
                TelvarenZoomMode mode = sensor.ZoomMode;
                Click(f.Display, "btnZoomPanFilmstrip");
                Click(Current(f), "btnZoomOut");
                Assert.Equal(mode, sensor.ZoomMode);
                Click(Current(f), "btnZoomIn");
                Click(Current(f), "btnZoomIn");
                Click(Current(f), "btnOK");
                float zoomed = sensor.ROISize.X;
                Assert.True(zoomed < TelvarenTestSensor.ImageWidth);

                Click(f.Display, "btnZoomPanFilmstrip");
                Assert.Equal(zoomed, sensor.ROISize.X);
                Click(Current(f), "btnZoomIn");
                Click(Current(f), "btnOK");
                Assert.True(sensor.ROISize.X < zoomed);

                Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").SelectSlot(1);
                DisplayForm.Pump();
                Assert.False(sensor.IsFrozen);
                Assert.Equal(mode, sensor.ZoomMode);
            }
        }

        [Fact]
        public void SaveAllImagesOfFrozenQueueWritesOneBitmapPerSlotAndRefusesParentFolderNames()
        {
            SaveTest("i6-save", (f, sensor, dir) =>
            {
                Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").PressSaveImages();
                DisplayForm.Pump();
                var entry = Assert.IsType<TelvarenTextEntryScreen>(Current(f));
                entry.Text = "a..b";
                Assert.Equal(Strings.ImageNameReferencesParentFolder, Find<TelvarenLabel>(entry, "lblStatus").Text);
                Assert.False(Find<TelvarenButton>(entry, "btnOk").Enabled);
                entry.Text = "set";
                Click(entry, "btnOk");

                Assert.Equal(Strings.SaveImagesCompleted, Message(f));
                Click(Current(f), "btnOK");
                string[] files = Directory.GetFiles(dir);
                Array.Sort(files);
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
            SaveTest("i6-overwrite", (f, sensor, dir) =>
            {
                File.WriteAllText(Path.Combine(dir, "old_01.bmp"), "old");
                string asked = null;
                var answer = new Timer { Interval = 20 };
                answer.Tick += delegate
                {
                    Control[] no = Current(f).Controls.Find("btnNo", true);
                    if (no.Length == 0) return;
                    answer.Stop();
                    asked = Message(f);
                    ((TelvarenButton)no[0]).PerformClick();
                };
                Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").PressSaveImages();
                DisplayForm.Pump();
                var entry = (TelvarenTextEntryScreen)Current(f);
                entry.Text = "old";
                answer.Start();
                Click(entry, "btnOk");
                answer.Dispose();

                Assert.Equal(string.Format(Strings.ImageAlreadyExists, "old_01"), asked);
                Assert.Equal(Strings.FailedToSaveAllImages, Message(f));
                Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "old_01.bmp")));
                Assert.Single(Directory.GetFiles(dir));
            });
        }

        [Fact]
        public void ConfiguredFileNameSavesTheShownImageWithoutPromptsAndAMissingFolderIsReported()
        {
            SaveTest("i6-silent", (f, sensor, dir) =>
            {
                TelvarenImageSaveSettings settings = f.Display.ImageSaveSettings;
                settings.FileName = "part";
                settings.SaveAllImages = false;
                settings.SilentMode = true;
                var filmstrip = Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip");
                filmstrip.PressSaveImages();
                DisplayForm.Pump();
                Assert.Null(Current(f));
                Assert.Equal(new[] { Path.Combine(dir, "part.bmp") }, Directory.GetFiles(dir));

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
            for (int i = 0; i < 3; i++) sensor.Acquire();
            Find<TelvarenFilmstrip>(f.Display, "telvarenFilmstrip").SelectSlot(1);
            DisplayForm.Pump();
            Assert.True(sensor.IsFrozen);
            return sensor;
        }

        static void SaveTest(string host, Action<DisplayForm, TelvarenTestSensor, string> test)
        {
            string dir = Path.Combine(Path.GetTempPath(), host + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var f = new DisplayForm())
                {
                    f.Display.ImageSaveSettings.SavePath = dir;
                    test(f, Freeze(f, host), dir);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        static string Message(DisplayForm f)
        {
            return Find<TelvarenLabel>(Current(f), "lblMessage").Text;
        }
    }
}
