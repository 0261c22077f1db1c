using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Components.Internal;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class StatusPanelTests
    {
        static TelvarenViewControl ViewControl(DisplayForm f) { return (TelvarenViewControl)DisplayForm.Find<Control>(f.Display, "telvarenViewControl"); }

        static string ShownView(DisplayForm f) { return ((TelvarenSystemConnectionView)ViewControl(f).View).ViewName; }

        static int NewestSequenceNumber(DisplayForm f)
        {
            var queue = (ITelvarenResultsQueueService)f.Display.GetService(typeof(ITelvarenResultsQueueService));
            return queue.GetStatus().Max(r => r.SequenceNumber);
        }

        [Fact]
        public void OnlineToggleAsksYesNoAndChangesSoftOnlineOnYes()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("i5-online");
                ITelvarenOnlineOfflineService online = f.Display.OnlineOfflineService;
                Control status = DisplayForm.Find<Control>(f.Display, "telvarenSystemStatusDisplay");
                Assert.Equal(TelvarenCondition.False, online.SoftOnline);

                DisplayForm.Click(f.Display, "btnOnline");
                Assert.NotNull(DisplayForm.Find<Control>(f.Screen, "btnYes"));
                DisplayForm.Click(f.Screen, "btnNo");
                Assert.Null(f.Screen);
                Assert.Equal(TelvarenCondition.False, online.SoftOnline);

                DisplayForm.Click(f.Display, "btnOnline");
                DisplayForm.Click(f.Screen, "btnYes");
                Assert.Null(f.Screen);
                Assert.Equal(TelvarenCondition.True, online.IsOnline);
                DisplayForm.WaitFor(() => status.Text.Contains("Online"), "the status display to show online");

                DisplayForm.Click(f.Display, "btnOnline");
                DisplayForm.Click(f.Screen, "btnYes");
                Assert.Equal(TelvarenCondition.False, online.SoftOnline);
            }
        }

        [Fact]
        public void TriggerAddsAResultToTheQueue()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("i5-trigger");
                int updates = 0;
                ((ITelvarenUpdateControl)f.Display.GetService(typeof(ITelvarenUpdateControl))).UpdateReceived += delegate { updates++; };

                DisplayForm.Click(f.Display, "btnTrigger");
                DisplayForm.Click(f.Display, "btnTrigger");

                var queue = (ITelvarenResultsQueueService)f.Display.GetService(typeof(ITelvarenResultsQueueService));
                Assert.Equal(2, NewestSequenceNumber(f));
                Assert.Equal(2, queue.GetStatus()[queue.ResultsIndex].SequenceNumber);
                Assert.NotNull(queue.GetQueuedImage());
                Assert.True(updates >= 2);
            }
        }

        [Fact]
        public void NextViewCyclesAndFrozenStateAndOperatorControlsChooseTheButtons()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("i5-next");
                string[] names = f.Display.AvailableViews.Select(v => v.BrowseName).ToArray();
                Assert.True(names.Length >= 3);
                Assert.Equal(names[0], ShownView(f));

                for (int i = 1; i <= names.Length; i++)
                {
                    DisplayForm.Click(f.Display, "btnNextView");
                    Assert.Equal(names[i % names.Length], ShownView(f));
                }

                var filmstrip = (TelvarenFilmstrip)DisplayForm.Find<Control>(f.Display, "telvarenFilmstrip");
                filmstrip.SelectSlot(0);
                DisplayForm.Pump();
                Assert.True(DisplayForm.Find<Control>(f.Display, "btnZoomPanFilmstrip").Visible);
                Assert.False(DisplayForm.Find<Control>(f.Display, "btnAdjustImage").Visible);
                filmstrip.SelectSlot(0);
                DisplayForm.Pump();
                Assert.False(DisplayForm.Find<Control>(f.Display, "btnZoomPanFilmstrip").Visible);
                Assert.True(DisplayForm.Find<Control>(f.Display, "btnAdjustImage").Visible);

                Assert.True(DisplayForm.Find<Control>(f.Display, "btnOnline").Visible);
                f.Display.OperatorControls = TelvarenOperatorControls.Trigger;
                DisplayForm.Pump();
                Assert.False(DisplayForm.Find<Control>(f.Display, "btnOnline").Visible);
                Assert.False(DisplayForm.Find<Control>(f.Display, "btnNextView").Visible);
                Assert.False(DisplayForm.Find<Control>(f.Display, "btnAdjustImage").Visible);
                Assert.True(DisplayForm.Find<Control>(f.Display, "btnTrigger").Visible);
            }
        }

        [Fact]
        public void SelectViewByNameAndIndexChangesTheShownView()
        {
            using (var f = new DisplayForm())
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => f.Display.SelectView(0));
                f.ConnectTest("i5-select");
                string[] names = f.Display.AvailableViews.Select(v => v.BrowseName).ToArray();

                f.Display.SelectView(names[2]);
                Assert.Equal(names[2], ShownView(f));
                f.Display.SelectView(1);
                Assert.Equal(names[1], ShownView(f));

                Assert.Throws<ArgumentOutOfRangeException>(() => f.Display.SelectView(names.Length));
                Assert.Throws<ArgumentOutOfRangeException>(() => f.Display.SelectView(-1));
                Assert.Equal(names[1], ShownView(f));
                Assert.NotNull(f.Display.GetService(typeof(ITelvarenZoomPanViewControllerService)));
            }
        }

        [Fact]
        public void TouchingTheRegionOpensTheViewEditScreen()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("i5-region");
                DisplayForm.Click(f.Display, "btnTrigger");
                f.Display.SelectView("Region");
                TelvarenViewControl control = ViewControl(f);

                control.Touch(new Point(2, 2));
                Assert.Null(f.Screen);

                // The stand-in's region spans 100..300 x 100..250 of a 640 x 480 image shown to fit.
                Rectangle r = control.ClientRectangle;
                float scale = Math.Min(r.Width / 640f, r.Height / 480f);
                control.Touch(new Point((int)(r.Width / 2 + (200 - 320) * scale), (int)(r.Height / 2 + (175 - 240) * scale)));
                DisplayForm.Pump();
                Assert.IsType<TelvarenViewEditScreen>(f.Screen);
                Assert.Equal(TelvarenDisplayState.Editing, f.Display.DisplayState);
            }
        }
    }
}
