using System;
using Cognex.Telvaren.ComponentModel;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectByStringReachesOnlineAndDisconnectReturnsToNotConnected()
        {
            using (var f = new DisplayForm())
            {
                int stateChanges = 0;
                f.Display.ConnectionStateChanged += delegate { stateChanges++; };

                f.ConnectTest("connect1");

                Assert.Equal(TelvarenDisplayState.Normal, f.Display.DisplayState);
                Assert.True(stateChanges > 0);

                f.Display.Disconnect();
                DisplayForm.Pump();
                Assert.Equal(TelvarenDisplayState.NotConnected, f.Display.DisplayState);
            }
        }
    }
}
