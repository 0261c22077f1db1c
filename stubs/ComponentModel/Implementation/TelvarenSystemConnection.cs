// Stand-in for the unavailable framework: a connection to one system. The only device reachable on
// this machine is the in-process stand-in sensor (type "telvaren-test"); any other type finds no device.
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Sensor;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    public class TelvarenSystemConnection : IDisposable
    {
        const string TestType = "telvaren-test";

        readonly TelvarenNamedItem _item;
        readonly TelvarenConnectionString _connectionString;
        TelvarenConnectionState _state = TelvarenConnectionState.Disconnected;
        ITelvarenSystem _system;
        System.Windows.Forms.Timer _connectTimer;
        int _connectingSince, _disconnectedSince = Environment.TickCount;

        public TelvarenSystemConnection(TelvarenNamedItem item, TelvarenConnectionString connectionString)
        {
            _item = item;
            _connectionString = connectionString;
        }

        public event EventHandler ConnectedSystemChanged;
        public event EventHandler ConnectionStateChanged;
        public event EventHandler StatusMessageChanged;

        public bool AutoReconnect { get; set; }

        public ITelvarenSystem ConnectedSystem { get { return _system; } }

        public TelvarenConnectionState ConnectionState { get { return _state; } }

        public string StatusMessage { get; private set; }

        public Exception ConnectionException { get; private set; }

        /// <summary>Milliseconds since connecting started.</summary>
        public int ConnectingTime { get { return Environment.TickCount - _connectingSince; } }

        /// <summary>Milliseconds since the connection was lost.</summary>
        public int DisconnectedTime { get { return Environment.TickCount - _disconnectedSince; } }

        public void ShowConnectingTo()
        {
            SetStatus("Connecting to " + _item.DisplayName + "...", null);
        }

        /// <summary>Starts connecting; the connection completes on the UI thread.</summary>
        public void BeginConnect(string userName, string password)
        {
            if (_state == TelvarenConnectionState.Online || _state == TelvarenConnectionState.Connecting)
                return;
            string host = _connectionString["host"];
            if (!string.Equals(_connectionString["type"], TestType, StringComparison.OrdinalIgnoreCase))
            {
                string message = "No device " + host + " of type " + _connectionString["type"] + " was found on this machine.";
                SetStatus(message, new InvalidOperationException(message));
                return;
            }
            _connectingSince = Environment.TickCount;
            SetState(TelvarenConnectionState.Connecting);
            SetStatus("Connecting to " + _item.DisplayName + "...", null);
            _connectTimer = new System.Windows.Forms.Timer();
            _connectTimer.Interval = 50;
            _connectTimer.Tick += delegate
            {
                _connectTimer.Dispose();
                _connectTimer = null;
                if (_state != TelvarenConnectionState.Connecting)
                    return;
                _system = TelvarenTestSensor.GetSensor(host);
                SetState(TelvarenConnectionState.Online);
                if (ConnectedSystemChanged != null) ConnectedSystemChanged(this, EventArgs.Empty);
                SetStatus("Connected to " + _item.DisplayName, null);
            };
            _connectTimer.Enabled = true;
        }

        public void Disconnect()
        {
            if (_connectTimer != null)
            {
                _connectTimer.Dispose();
                _connectTimer = null;
            }
            bool hadSystem = _system != null;
            _system = null;
            if (_state != TelvarenConnectionState.Disconnected)
            {
                _disconnectedSince = Environment.TickCount;
                SetState(TelvarenConnectionState.Disconnected);
            }
            if (hadSystem)
            {
                if (ConnectedSystemChanged != null) ConnectedSystemChanged(this, EventArgs.Empty);
                SetStatus("Disconnected from " + _item.DisplayName, null);
            }
        }

        public void Dispose()
        {
            Disconnect();
            ConnectedSystemChanged = null;
            ConnectionStateChanged = null;
            StatusMessageChanged = null;
        }

        void SetState(TelvarenConnectionState state)
        {
            _state = state;
            if (ConnectionStateChanged != null) ConnectionStateChanged(this, EventArgs.Empty);
        }

        void SetStatus(string message, Exception exception)
        {
            StatusMessage = message;
            ConnectionException = exception;
            if (StatusMessageChanged != null) StatusMessageChanged(this, EventArgs.Empty);
        }
    }
}
