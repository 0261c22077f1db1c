/*
 * Wraps a TelvarenDisplay created in the constructor and passes Connect, Disconnect,
 * ConnectionState and every service lookup straight through to it. Its ServicesChanged and
 * ConnectionStateChanged events are raised again from this object, with itself as sender, so
 * subscribers never receive the inner display.
 */
namespace Cognex.Telvaren.Components {
    using System;
    using Cognex.Telvaren.Components.Internal;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Messaging;
    using Cognex.Telvaren.Services;

    /// <summary>
    /// For Internal use only.
    /// </summary>
    /// <exclude/>
    public class TelvarenJobChanger: ITelvarenServiceProvider {
        private TelvarenDisplay telvarenDisplay;

        public TelvarenJobChanger() {
            telvarenDisplay = new TelvarenDisplay();
            telvarenDisplay.ServicesChanged += new EventHandler(telvarenDisplay_ServicesChanged);
            telvarenDisplay.ConnectionStateChanged += new EventHandler(telvarenDisplay_ConnectionStateChanged);
        }
        /// <summary>
        /// Connects to the specified TelvarenConnectionInfo.
        /// </summary>
        /// <param name="connectInfo">The TelvarenConnectionInfo data.</param>
        public void Connect(TelvarenConnectionInfo connectInfo) {
            telvarenDisplay.Connect(connectInfo);
        }
        /// <summary>
        /// Disconnect the connection.
        /// </summary>
        public void Disconnect() {
            telvarenDisplay.Disconnect();
        }
        public event EventHandler ConnectionStateChanged;
        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <exclude/>
        public TelvarenConnectionState ConnectionState {
            get {
                return telvarenDisplay.ConnectionState;
            }
        }
        /// <summary>
        /// Each read performs a fresh lookup through the display and casts the result, so no
        /// service object is kept here between reads.
        /// </summary>
        public ITelvarenChangeJobService ChangeJobService {
            get {
                return (ITelvarenChangeJobService)telvarenDisplay.GetService(typeof(ITelvarenChangeJobService));
            }
        }
        public ITelvarenFileSystemService FileSystemService {
            get {
                return (ITelvarenFileSystemService)telvarenDisplay.GetService(typeof(ITelvarenFileSystemService));
            }
        }
        /// <summary>
        /// Exceptions thrown by subscribers are logged as critical rather than passed back to the
        /// display; the ServicesChanged forwarder has no such guard.
        /// </summary>
        private void telvarenDisplay_ConnectionStateChanged(object sender, System.EventArgs e) {
            try {
                if (ConnectionStateChanged != null) {
                    ConnectionStateChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception exp) {
                TelvarenApplication.LogCriticalException("telvarenDisplay_ConnectionStateChanged", exp);
            }
        }
        public object GetService(Type serviceType) {
            return telvarenDisplay.GetService(serviceType);
        }
        public event EventHandler ServicesChanged;
        /// <summary>
        /// Raised only when at least one handler is attached, with this object as sender and empty
        /// event data.
        /// </summary>
        private void telvarenDisplay_ServicesChanged(object sender, System.EventArgs e) {
            if (ServicesChanged != null) {
                ServicesChanged(this, EventArgs.Empty);
            }
        }
    }
}
