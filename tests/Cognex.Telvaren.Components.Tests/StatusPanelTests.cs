/*
 * Checks the status panel of a connected display: the Online button's yes/no confirmation, Trigger
 * adding results to the queue, and Next View cycling through the available views. It also checks
 * how the frozen state and OperatorControls decide which buttons are visible. SelectView is tested
 * by name and by index, including the out-of-range indexes it must reject. Helpers read the shown
 * view name from the view control and the newest sequence number from the results queue service.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class StatusPanelTests
    {
        /// <summary>
        /// The cast throws if the control found under this name is of another type.
        /// </summary>
        static TelvarenViewControl ViewControl(DisplayForm f) { return (TelvarenViewControl)DisplayForm.Find<Control>(f.Display, "telvarenViewControl"); }

        static string ShownView(DisplayForm f) { return ((TelvarenSystemConnectionView)ViewControl(f).View).ViewName; }

        /// <summary>
        /// Max throws on an empty queue, so this helper is used only after at least one trigger.
        /// </summary>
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
                f.ConnectTest("online");
                ITelvarenOnlineOfflineService online = f.Display.OnlineOfflineService;
                Control status = DisplayForm.Find<Control>(f.Display, "telvarenSystemStatusDisplay");
                // A freshly connected test sensor starts soft offline.
                Assert.Equal(TelvarenCondition.False, online.SoftOnline);

                DisplayForm.Click(f.Display, "btnOnline");
                // The confirmation screen's text is the online question, and No closes it with no
                // change.
                Assert.Equal(Strings.OnlineConfirm, f.Screen.Text);
                Assert.NotNull(DisplayForm.Find<Control>(f.Screen, "btnYes"));
                DisplayForm.Click(f.Screen, "btnNo");
                Assert.Null(f.Screen);
                Assert.Equal(TelvarenCondition.False, online.SoftOnline);

                DisplayForm.Click(f.Display, "btnOnline");
                DisplayForm.Click(f.Screen, "btnYes");
                Assert.Null(f.Screen);
                // Yes brings the sensor online; the status display text updates later, hence the
                // wait.
                Assert.Equal(TelvarenCondition.True, online.IsOnline);
                DisplayForm.WaitFor(() => status.Text.Contains("Online"), "the status display to show online");

                DisplayForm.Click(f.Display, "btnOnline");
                // When the sensor is online, the same button asks the offline question instead.
                Assert.Equal(Strings.OfflineConfirm, f.Screen.Text);
                DisplayForm.Click(f.Screen, "btnYes");
                Assert.Equal(TelvarenCondition.False, online.SoftOnline);
            }
        }

        [Fact]
        public void TriggerAddsAResultToTheQueue()
        {
            using (var f = new DisplayForm())
            {
                f.ConnectTest("trigger");
                int updates = 0;
                ((ITelvarenUpdateControl)f.Display.GetService(typeof(ITelvarenUpdateControl))).UpdateReceived += delegate { updates++; };

                DisplayForm.Click(f.Display, "btnTrigger");
                DisplayForm.Click(f.Display, "btnTrigger");

                var queue = (ITelvarenResultsQueueService)f.Display.GetService(typeof(ITelvarenResultsQueueService));
                // Two triggers make 2 the newest sequence number, and ResultsIndex points at that
                // newest result.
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
                f.ConnectTest("next");
                string[] names = f.Display.AvailableViews.Select(v => v.BrowseName).ToArray();
                Assert.True(names.Length >= 3);
                // Right after connecting, the first available view is shown.
                Assert.Equal(names[0], ShownView(f));

                // One click per view; the expected index wraps with i % names.Length, so the last
                // click returns to the first view.
                for (int i = 1; i <= names.Length; i++)
                {
                    DisplayForm.Click(f.Display, "btnNextView");
                    Assert.Equal(names[i % names.Length], ShownView(f));
                }

                var filmstrip = (TelvarenFilmstrip)DisplayForm.Find<Control>(f.Display, "telvarenFilmstrip");
                // The first SelectSlot freezes the queue, which shows Zoom/Pan in place of Adjust
                // Image; selecting the same slot again unfreezes it and swaps them back.
                filmstrip.SelectSlot(0);
                DisplayForm.Pump();
                Assert.True(DisplayForm.Find<Control>(f.Display, "btnZoomPanFilmstrip").Visible);
                Assert.False(DisplayForm.Find<Control>(f.Display, "btnAdjustImage").Visible);
                filmstrip.SelectSlot(0);
                DisplayForm.Pump();
                Assert.False(DisplayForm.Find<Control>(f.Display, "btnZoomPanFilmstrip").Visible);
                Assert.True(DisplayForm.Find<Control>(f.Display, "btnAdjustImage").Visible);

                Assert.True(DisplayForm.Find<Control>(f.Display, "btnOnline").Visible);
                Assert.True(filmstrip.SaveButtonShown);
                // Limiting OperatorControls to Trigger hides the save button, Online, Next View
                // and Adjust Image, and leaves Trigger visible.
                f.Display.OperatorControls = TelvarenOperatorControls.Trigger;
                DisplayForm.Pump();
                Assert.False(filmstrip.SaveButtonShown);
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
                // Before connecting there are no views, so even index 0 is out of range.
                Assert.Throws<ArgumentOutOfRangeException>(() => f.Display.SelectView(0));
                f.ConnectTest("select");
                string[] names = f.Display.AvailableViews.Select(v => v.BrowseName).ToArray();

                // Needs at least three views, as the previous test asserts for a test connection.
                f.Display.SelectView(names[2]);
                Assert.Equal(names[2], ShownView(f));
                f.Display.SelectView(1);
                Assert.Equal(names[1], ShownView(f));

                // Both the view count and -1 are rejected, and a rejected call leaves the shown
                // view as it was.
                Assert.Throws<ArgumentOutOfRangeException>(() => f.Display.SelectView(names.Length));
                Assert.Throws<ArgumentOutOfRangeException>(() => f.Display.SelectView(-1));
                Assert.Equal(names[1], ShownView(f));
                Assert.NotNull(f.Display.GetService(typeof(ITelvarenZoomPanViewControllerService)));
            }
        }
    }
}
