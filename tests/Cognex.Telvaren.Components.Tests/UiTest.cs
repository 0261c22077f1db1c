using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cognex.Telvaren.Components.Tests
{
    /// <summary>A form holding one display, as the example does, with helpers that pump the UI thread.</summary>
    public sealed class DisplayForm : IDisposable
    {
        public readonly Form Form = new Form { ClientSize = new Size(800, 600) };
        public readonly TelvarenHmiDisplay Display = new TelvarenHmiDisplay { Dock = DockStyle.Fill };

        public DisplayForm()
        {
            Form.Controls.Add(Display);
            Form.Show();
            Pump();
        }

        /// <summary>Handles pending window messages for a moment.</summary>
        public static void Pump(int milliseconds = 50)
        {
            var watch = Stopwatch.StartNew();
            do { Application.DoEvents(); System.Threading.Thread.Sleep(5); } while (watch.ElapsedMilliseconds < milliseconds);
        }

        /// <summary>Pumps until <paramref name="condition"/> holds; fails after ten seconds.</summary>
        public static void WaitFor(Func<bool> condition, string what = "condition")
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out waiting for " + what);
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>Connects to a stand-in sensor of a host name new to the process and waits until online.</summary>
        public void ConnectTest(string host)
        {
            Display.Connect("Test@" + host + ", admin");
            WaitFor(() => Display.ConnectionState == TelvarenConnectionState.Online, "online");
            Pump();
        }

        /// <summary>The screen on top of the display, or null.</summary>
        public TelvarenScreen Screen { get { return ((TelvarenScreenContainer)Display.ScreenContainer).CurrentScreen; } }

        /// <summary>The control of that name below <paramref name="root"/>.</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            Control[] found = root.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found");
            return (T)found[0];
        }

        /// <summary>Taps the button of that name below <paramref name="root"/>, as an operator does.</summary>
        public static void Click(Control root, string name)
        {
            Control c = Find<Control>(root, name);
            if (c is Controls.TelvarenToggleButton) ((Controls.TelvarenToggleButton)c).PerformClick();
            else ((Controls.TelvarenButton)c).PerformClick();
            Pump();
        }

        public void Dispose()
        {
            Form.Close();
            Display.Dispose();
            Form.Dispose();
            Pump(10);
        }
    }
}
