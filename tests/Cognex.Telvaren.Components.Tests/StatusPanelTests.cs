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
        static Control Find(Control root, string name)
        {
            foreach (Control c in root.Controls)
            {
                if (c.Name == name) return c;
                Control found = Find(c, name);
                if (found != null) return found;
            }
            return null;
        }

        static TelvarenScreen Screen(DisplayForm f) { return ((TelvarenScreenContainer)f.Display.ScreenContainer).CurrentScreen; }

        static void Tap(Control root, string name)
        {
            Control c = Find(root, name);
            if (c is TelvarenToggleButton) ((TelvarenToggleButton)c).PerformClick();
            else ((TelvarenButton)c).PerformClick();
            DisplayForm.Pump();
        }

        static TelvarenViewControl ViewControl(DisplayForm f) { return (TelvarenViewControl)Find(f.Display, "telvarenViewControl"); }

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
                Control status = Find(f.Display, "telvarenSystemStatusDisplay");
                Assert.Equal(TelvarenCondition.False, online.SoftOnline);

                Tap(f.Display, "btnOnline");
                Assert.NotNull(Find(Screen(f), "btnYes"));
                Tap(Screen(f), "btnNo");
                Assert.Null(Screen(f));
                Assert.Equal(TelvarenCondition.False, online.SoftOnline);

                Tap(f.Display, "btnOnline");
                Tap(Screen(f), "btnYes");
                Assert.Null(Screen(f));
                Assert.Equal(TelvarenCondition.True, online.IsOnline);
                DisplayForm.WaitFor(() => status.Text.Contains("Online"), "the status display to show online");

                Tap(f.Display, "btnOnline");
                Tap(Screen(f), "btnYes");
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

                Tap(f.Display, "btnTrigger");
                Tap(f.Display, "btnTrigger");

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
                    Tap(f.Display, "btnNextView");
                    Assert.Equal(names[i % names.Length], ShownView(f));
                }

                var filmstrip = (TelvarenFilmstrip)Find(f.Display, "telvarenFilmstrip");
                filmstrip.SelectSlot(0);
                DisplayForm.Pump();
                Assert.True(Find(f.Display, "btnZoomPanFilmstrip").Visible);
                Assert.False(Find(f.Display, "btnAdjustImage").Visible);
                filmstrip.SelectSlot(0);
                DisplayForm.Pump();
                Assert.False(Find(f.Display, "btnZoomPanFilmstrip").Visible);
                Assert.True(Find(f.Display, "btnAdjustImage").Visible);

                Assert.True(Find(f.Display, "btnOnline").Visible);
                f.Display.OperatorControls = TelvarenOperatorControls.Trigger;
                DisplayForm.Pump();
                Assert.False(Find(f.Display, "btnOnline").Visible);
                Assert.False(Find(f.Display, "btnNextView").Visible);
                Assert.False(Find(f.Display, "btnAdjustImage").Visible);
                Assert.True(Find(f.Display, "btnTrigger").Visible);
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
                Tap(f.Display, "btnTrigger");
                f.Display.SelectView("Region");
                TelvarenViewControl control = ViewControl(f);

                control.Touch(new Point(2, 2));
                Assert.Null(Screen(f));

                // The stand-in's region spans 100..300 x 100..250 of a 640 x 480 image shown to fit.
                Rectangle r = control.ClientRectangle;
                float scale = Math.Min(r.Width / 640f, r.Height / 480f);
                control.Touch(new Point((int)(r.Width / 2 + (200 - 320) * scale), (int)(r.Height / 2 + (175 - 240) * scale)));
                DisplayForm.Pump();
                Assert.IsType<TelvarenViewEditScreen>(Screen(f));
                Assert.Equal(TelvarenDisplayState.Editing, f.Display.DisplayState);
            }
        }
    }
}
