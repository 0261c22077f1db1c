/*
 * Coordinates a set of system connections so that callers can connect to them one at a time in
 * rotating order, and mirrors the latest status message and connection error reported by any of
 * them. Assigning the connection array disposes the previous set, subscribes to each new
 * connection's status changes and raises ConnectionsChanged. Each BeginConnect call does one of
 * three things: it waits while an attempt is still underway, connects an entry queued by the
 * previous call, or picks the next eligible connection after the one last chosen. Disposing clears
 * the array through the same setter.
 */
using System;
using System.Threading;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Components.Internal
{
    class TelvarenSystemConnectionManager : IDisposable
    {
        public event EventHandler ConnectionsChanged;

        #region Connection Fields

        /// <summary>
        /// The managed system connections
        /// </summary>
        TelvarenSystemConnection[] _connections = new TelvarenSystemConnection[0];
        /// <summary>
        /// Connection chosen by one BeginConnect call and connected by the next; it is cleared
        /// whenever the array is replaced.
        /// </summary>
        TelvarenSystemConnection _pendingConnection = null;
        /// <summary>
        /// Position where the next round-robin search starts; it stays in range because it is taken
        /// modulo the array length.
        /// </summary>
        int _connectionStartIndex = 0;

        #endregion

        /// <summary>
        /// Return the managed system connections.
        /// </summary>
        public TelvarenSystemConnection[] Connections
        {
            get { return _connections; }

            // Old connections are disposed before the new array is stored, so callers must not
            // keep using them after reassigning.
            set
            {
                if (_connections != null)
                {
                    foreach (TelvarenSystemConnection connection in _connections)
                        connection.Dispose();
                }

                _connections = value;

                if (_connections != null)
                {
                    foreach (TelvarenSystemConnection connection in _connections)
                        connection.StatusMessageChanged += this.connection_StatusMessageChanged;
                }

                _pendingConnection = null;

                if (ConnectionsChanged != null)
                    ConnectionsChanged(this, EventArgs.Empty);
            }
        }

        #region Status Message Handling

        /// <summary>
        /// Notifiy when the connector status message has changed.
        /// </summary>
        public event EventHandler StatusMessageChanged;

        /// <summary>
        /// Return the current connection message.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
        }

        string _statusMessage;

        /// <summary>
        /// Return the exception occurred during last connect.
        /// </summary>
        public Exception ConnectionException
        {
            get { return _connectionException; }
        }

        Exception _connectionException;

        #endregion

        #region Primary Connection Interface Methods

        public void BeginConnect(string userName, string password)
        {
            if (_connections == null || _connections.Length == 0)
                return;

            foreach (TelvarenSystemConnection connection in _connections)
            {
                // An attempt in the Connecting state with ConnectingTime under 60000 blocks new
                // attempts; once it reaches that, the call goes on to start another.
                if ((connection.ConnectionState == TelvarenConnectionState.Connecting) &&
                    (connection.ConnectingTime < 60000))
                    return;
            }

            if (_pendingConnection != null)
            {
                _pendingConnection.BeginConnect(userName, password);
                _pendingConnection = null;
                return;
            }

            for (int i = 0; i < _connections.Length; i++)
            {
                // Example: with 3 connections and a start index of 2, indices 2, 0 and 1 are
                // checked in that order; choosing index 0 sets the next start to 1.
                int index = (i + _connectionStartIndex) % _connections.Length;
                TelvarenSystemConnection connection = _connections[index];

                if (connection.ConnectionState == TelvarenConnectionState.Disconnected)
                {
                    _connectionStartIndex = (index + 1) % _connections.Length;
                    Thread.Sleep(250);
                    connection.ShowConnectingTo();
                    // Pumps pending Windows Forms messages so the connecting display can update
                    // before BeginConnect runs.
                    System.Windows.Forms.Application.DoEvents();
                    connection.BeginConnect(userName, password);
                    return;
                }

                // A connected entry whose DisconnectedTime exceeds 10000 is not connected now; it
                // is queued in _pendingConnection and connected on the following call.
                if ((connection.ConnectionState == TelvarenConnectionState.Connected) &&
                    (connection.DisconnectedTime > 10000))
                {
                    _connectionStartIndex = (index + 1) % _connections.Length;
                    _pendingConnection = connection;
                    connection.ShowConnectingTo();
                    return;
                }
            }
        }

        public void Disconnect()
        {
            if (_connections != null)
            {
                foreach (TelvarenSystemConnection connection in _connections)
                    connection.Disconnect();
            }
        }

        /// <summary>
        /// Copies the reporting connection's message and exception, then re-raises the event with
        /// that connection as sender, so both properties reflect whichever connection reported
        /// last.
        /// </summary>
        void connection_StatusMessageChanged(object sender, EventArgs e)
        {
            _statusMessage = ((TelvarenSystemConnection)sender).StatusMessage;
            _connectionException = ((TelvarenSystemConnection)sender).ConnectionException;

            if (StatusMessageChanged != null)
                StatusMessageChanged(sender, EventArgs.Empty);
        }

        #endregion

        #region IDispose Members

        /// <summary>
        /// Goes through the Connections setter, which disposes every connection and raises
        /// ConnectionsChanged.
        /// </summary>
        public void Dispose()
        {
            this.Connections = null;
        }

        #endregion
    }
}
