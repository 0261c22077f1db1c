// Stand-in for the device: an in-process sensor reached by connection strings of type "telvaren-test".
using System;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Sensor
{
    public class TelvarenTestSensor : ITelvarenSystem
    {
        static readonly Dictionary<string, TelvarenTestSensor> _sensors = new Dictionary<string, TelvarenTestSensor>(StringComparer.OrdinalIgnoreCase);

        readonly TelvarenSystemInformation _information;

        TelvarenTestSensor(string host)
        {
            _information = new TelvarenSystemInformation(host, null, "Test", "", "", host, "Stand-in sensor", null, "Test", null);
        }

        /// <summary>The one sensor of this host name in this process.</summary>
        public static TelvarenTestSensor GetSensor(string host)
        {
            TelvarenTestSensor sensor;
            if (!_sensors.TryGetValue(host, out sensor))
                _sensors[host] = sensor = new TelvarenTestSensor(host);
            return sensor;
        }

        public event EventHandler ServicesChanged;

        public TelvarenSystemState SystemState { get { return TelvarenSystemState.Unknown; } }

        public ITelvarenSystemInformation SystemInformation { get { return _information; } }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }
    }
}
