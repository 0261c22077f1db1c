/*
 * Drives a display, and a job changer that has no screen, through connecting and disconnecting to
 * test sensors named in their connection strings. Each test checks the states, events, status
 * messages and services along the way. After a connect or disconnect, states are asserted only
 * after DisplayForm.Pump or WaitFor has run. A failing connection is expected to be retried
 * without the test doing anything.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Components.Internal;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// Reaches the display behind the form's control through its ScreenContainer; the cast
        /// throws if that container is some other type.
        /// </summary>
        static TelvarenDisplay Inner(DisplayForm f) { return (TelvarenDisplay)f.Display.ScreenContainer; }

        [Fact]
        public void ConnectByStringReachesOnlineAndDisconnectReturnsToNotConnected()
        {
            using (var f = new DisplayForm())
            {
                // Only lower bounds are asserted for these counters: at least two connection-state
                // changes, and at least one of each other event.
                int stateChanges = 0, displayStateChanges = 0, messages = 0, services = 0;
                f.Display.ConnectionStateChanged += delegate { stateChanges++; };
                f.Display.DisplayStateChanged += delegate { displayStateChanges++; };
                f.Display.StatusMessageChanged += delegate { messages++; };
                f.Display.ServicesChanged += delegate { services++; };
                // Before any connection, the display must offer no job-change service.
                Assert.Null(f.Display.ChangeJobService);

                f.ConnectTest("connect");

                Assert.Equal(TelvarenDisplayState.Normal, f.Display.DisplayState);
                Assert.True(stateChanges >= 2 && displayStateChanges > 0 && messages > 0 && services > 0);
                Assert.Contains("connect", f.Display.StatusMessage);
                Assert.Null(f.Display.ConnectionException);
                Assert.NotNull(f.Display.ChangeJobService);
                // The typed property and GetService must return the same instance.
                Assert.Same(f.Display.ChangeJobService, f.Display.GetService(typeof(ITelvarenChangeJobService)));
                Assert.NotNull(f.Display.OnlineOfflineService);

                // Nothing is asserted until Pump has run. After that, every sensor service must be
                // null again.
                f.Display.Disconnect();
                DisplayForm.Pump();
                Assert.Equal(TelvarenDisplayState.NotConnected, f.Display.DisplayState);
                // The test asserts only that the state has left Online, not which state it is in
                // now.
                Assert.NotEqual(TelvarenConnectionState.Online, f.Display.ConnectionState);
                Assert.Null(f.Display.ChangeJobService);
                Assert.Null(f.Display.OnlineOfflineService);
            }
        }

        [Fact]
        public void AutoConnectStringConnectsAndEmptyStringDisconnects()
        {
            using (var f = new DisplayForm())
            {
                int stateChanges = 0;
                f.Display.ConnectionStateChanged += delegate { stateChanges++; };

                f.Display.AutoConnectString = "Test@auto~Line 5, admin";
                DisplayForm.WaitFor(() => f.Display.ConnectionState == TelvarenConnectionState.Online, "online");

                Assert.Equal(TelvarenDisplayState.Normal, f.Display.DisplayState);
                Assert.Equal("auto", Inner(f).SystemInformation.Address.ToString());
                Assert.True(stateChanges >= 2);

                // An empty string must disconnect the display and clear its system information.
                f.Display.AutoConnectString = "";
                DisplayForm.Pump();
                Assert.Equal(TelvarenDisplayState.NotConnected, f.Display.DisplayState);
                Assert.Null(Inner(f).SystemInformation);
            }
        }

        [Fact]
        public void ConnectionToAnotherSystemTypeFailsWithMessageAndIsRetried()
        {
            using (var f = new DisplayForm())
            {
                int messages = 0;
                f.Display.StatusMessageChanged += delegate { messages++; };

                // Without the Test@ type, nodevice must fail. The failure is expected to show in
                // the status message and in ConnectionException, and to leave the display
                // NotConnected with no online/offline service.
                f.Display.Connect("nodevice, admin");
                DisplayForm.Pump();

                Assert.Contains("nodevice", f.Display.StatusMessage);
                Assert.NotNull(f.Display.ConnectionException);
                Assert.Equal(TelvarenConnectionState.Disconnected, f.Display.ConnectionState);
                Assert.Equal(TelvarenDisplayState.NotConnected, f.Display.DisplayState);
                Assert.Null(f.Display.OnlineOfflineService);

                // The display's timer tries again every two seconds: "connecting", then the failure.
                int first = messages;
                // The count starts after the first failure, so two more messages mean at least one
                // further attempt has run. The state must still be Disconnected and the exception
                // still set.
                DisplayForm.WaitFor(() => messages >= first + 2, "a retry");
                Assert.NotNull(f.Display.ConnectionException);
                Assert.Equal(TelvarenConnectionState.Disconnected, f.Display.ConnectionState);
            }
        }

        [Fact]
        public void JobChangerHandsOnTheSensorsServicesWithoutAScreen()
        {
            // The changer is used on its own, outside any form, and is connected with a
            // TelvarenConnectionInfo instead of a string.
            var changer = new TelvarenJobChanger();
            int stateChanges = 0, services = 0;
            changer.ConnectionStateChanged += delegate { stateChanges++; };
            changer.ServicesChanged += delegate { services++; };
            Assert.Null(changer.ChangeJobService);

            changer.Connect(new TelvarenConnectionInfo("Test@job, admin"));
            DisplayForm.WaitFor(() => changer.ConnectionState == TelvarenConnectionState.Online, "online");

            // The file-system service is also expected once the changer is online.
            Assert.True(stateChanges >= 2 && services > 0);
            Assert.NotNull(changer.FileSystemService);
            using (var f = new DisplayForm())
            {
                // A display connected to the same sensor, job, must hand out the very same service
                // instances as the changer.
                f.ConnectTest("job");
                Assert.Same(f.Display.ChangeJobService, changer.ChangeJobService);
                Assert.Same(f.Display.FileSystemService, changer.FileSystemService);
            }

            // Disconnecting the changer must clear its services as well.
            changer.Disconnect();
            DisplayForm.Pump();
            Assert.Null(changer.ChangeJobService);
            Assert.Null(changer.FileSystemService);
        }
    }
}
