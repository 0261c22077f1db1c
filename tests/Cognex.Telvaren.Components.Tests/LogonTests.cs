/*
 * Checks the operator logon service against test connections whose connect string names a user
 * and, optionally, a password. The first case logs off, refuses a wrong password on the masked
 * entry screen, and accepts the right one. It then shortens the private idle timer through
 * reflection, so the inactivity log-off happens within the test. The second case shows that a
 * connection without a password grants authorization at once, with no screen.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class LogonTests
    {
        /// <summary>
        /// Blocks until the display reports Online, then pumps pending messages so screens and
        /// controls react to the connection before the test continues.
        /// </summary>
        static void Connect(DisplayForm f, string connectString)
        {
            f.Display.Connect(connectString);
            DisplayForm.WaitFor(() => f.Display.ConnectionState == TelvarenConnectionState.Online, "online");
            DisplayForm.Pump();
        }

        static void EnterPassword(DisplayForm f, string password)
        {
            // The entry box must already mask input with '*' before the password is typed.
            Assert.Equal('*', DisplayForm.Find<TextBox>(f.Screen, "txtEntry").PasswordChar);
            DisplayForm.Find<TextBox>(f.Screen, "txtEntry").Text = password;
            DisplayForm.Click(f.Screen, "btnOk");
        }

        [Fact]
        public void WrongPasswordIsRefusedRightOneLogsOnAndIdleTimeoutLogsOff()
        {
            using (var f = new DisplayForm())
            {
                // The connect string carries host, user and password, and once online the operator
                // is expected to be logged on already.
                Connect(f, "Test@logon, admin, secret");
                ITelvarenLogonService logon = f.Display.LogonService;
                Assert.True(logon.OperatorIsLoggedOn);
                int changes = 0;
                logon.OperatorLogonChanged += delegate { changes++; };
                // Log-off raises OperatorLogonChanged once and leaves the service asking for a new
                // logon.
                logon.LogOffOperator();
                Assert.Equal(1, changes);
                Assert.True(logon.OperatorNeedsToLogOn);

                bool? authorized = null;
                logon.RequestAuthorization(ok => authorized = ok);
                EnterPassword(f, "guess");
                // The refusal reaches the callback as false, and a message screen stays open until
                // its OK is clicked.
                Assert.False(authorized);
                Assert.Contains(Strings.OperatorAccessDenied, DisplayForm.Find<TelvarenLabel>(f.Screen, "lblMessage").Text);
                DisplayForm.Click(f.Screen, "btnOK");

                logon.RequestAuthorization(ok => authorized = ok);
                EnterPassword(f, "secret");
                Assert.True(authorized);
                Assert.True(logon.OperatorIsLoggedOn);
                Assert.Null(((TelvarenScreenContainer)f.Display.ScreenContainer).CurrentScreen);

                // Reaches the private inner display and its logout timer through reflection;
                // renaming either field breaks this test at run time, not at compile time.
                object display = typeof(TelvarenHmiDisplay).GetField("telvarenDisplay", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f.Display);
                var timer = (TelvarenIdleTimer)display.GetType().GetField("_logoutTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(display);
                timer.Duration = TimeSpan.FromMilliseconds(100);
                DisplayForm.WaitFor(() => !logon.OperatorIsLoggedOn, "idle log-off");
                // Three changes in total: the explicit log-off, the successful logon and the idle
                // log-off.
                Assert.Equal(3, changes);
            }
        }

        [Fact]
        public void WithoutAPasswordAuthorizationIsGrantedAtOnce()
        {
            using (var f = new DisplayForm())
            {
                Connect(f, "Test@nopassword, admin");
                f.Display.LogonService.LogOffOperator();
                bool? authorized = null;
                f.Display.LogonService.RequestAuthorization(ok => authorized = ok);
                // Authorization arrives before RequestAuthorization returns, and no screen is left
                // open.
                Assert.True(authorized);
                Assert.Null(((TelvarenScreenContainer)f.Display.ScreenContainer).CurrentScreen);
            }
        }
    }
}
