/*
 * Checks how TelvarenConnectionInfo splits a connection string into its parts, how it builds a
 * connect string from them, and which malformed strings make it throw ArgumentException.
 */
using System;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class ConnectionInfoTests
    {
        [Fact]
        public void FullStringGivesEveryPart()
        {
            // The parts come in this order: a type before '@', the host, a display name after '~',
            // then the user name, password and force flag, separated by commas. The type Test is
            // expected back as telvaren-test.
            var info = new TelvarenConnectionInfo("Test@cam1~Line 1, admin, pw, true");

            Assert.Equal("telvaren-test", info.ConnectPrefix);
            Assert.Equal("cam1", info.HostConnectName);
            Assert.Equal("Line 1", info.HostDisplayName);
            Assert.Equal("admin", info.UserName);
            Assert.Equal("pw", info.Password);
            Assert.True(info.ForceConnect);
            // The connect string writes the force flag as 1 and leaves out the display name.
            Assert.Equal("type=telvaren-test;host=cam1;username=admin;password=pw;force=1;", info.ToConnectString().ToString());
        }

        [Fact]
        public void AtSignsAfterTheHostStayInTheUserNameAndPassword()
        {
            // With no type part, the host still comes out as cam1, and the '@' signs in the later
            // parts are kept as written.
            var noType = new TelvarenConnectionInfo("cam1, bob@plant, p@ss");
            Assert.Equal("cam1", noType.HostConnectName);
            Assert.Equal("bob@plant", noType.UserName);
            Assert.Equal("p@ss", noType.Password);

            var typed = new TelvarenConnectionInfo("Test@cam1, bob@plant, p@ss");
            Assert.Equal("telvaren-test", typed.ConnectPrefix);
            Assert.Equal("bob@plant", typed.UserName);
            Assert.Equal("p@ss", typed.Password);
        }

        [Fact]
        public void StringWithoutUserNameOrWithBadForceFlagThrows()
        {
            // A bare name with no user name must fail, and the message must be exactly the
            // resource text.
            var noUser = Assert.Throws<ArgumentException>(() => new TelvarenConnectionInfo("my-device"));
            Assert.Equal(Strings.InvalidAutoConnectStringFormat, noUser.Message);

            var badForce = Assert.Throws<ArgumentException>(() => new TelvarenConnectionInfo("Test@cam1, admin, pw, maybe"));
            // The message for a bad force flag must name both the host and the value it rejected.
            Assert.Contains("host=<cam1>, value=<maybe>", badForce.Message);
        }
    }
}
