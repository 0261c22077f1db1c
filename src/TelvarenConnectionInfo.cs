using System;
using System.Globalization;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Components
{
	/// <summary>
	/// Describes how to connect to a remote Cognex Application.
	/// </summary>
	public class TelvarenConnectionInfo
	{
		#region Fields

		internal string ConnectPrefix;

		#endregion

		#region Constructors

		/// <summary>
		///     Provides default connection information to connect to a host
		///     via In-Sight protocol.
		/// </summary>
		public TelvarenConnectionInfo()
		{
			ConnectPrefix = DefaultConnectPrefix;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other">A object of type <see cref="TelvarenConnectionInfo"/> to copy.</param>
		public TelvarenConnectionInfo(TelvarenConnectionInfo other)
		{
			// Copies the resolved prefix and does not re-derive it from SystemType, because
			// SystemType is only set for unrecognised types.
			ConnectPrefix = other.ConnectPrefix;

			ForceConnect = other.ForceConnect;
			HostDisplayName = other.HostDisplayName;
			HostConnectName = other.HostConnectName;
			Password = other.Password;
			UserName = other.UserName;
			SystemType = other.SystemType;
		}

		/// <summary>
		///     Initializes a connection info object.
		/// </summary>
		/// <param name="systemType">
		///     A case-insensitive system type.  Currently,
		///     "In-Sight", "DVT", "Test" and "DataMan" are recognized.
		/// </param>
		/// <param name="hostName">
		///     The host name.  This can be either a fully qualified DNS name,
		///     in IP address form, or the serial number of a Cognex device.
		/// </param>
		/// <param name="userName">The user name.</param>
		/// <param name="password">The password.</param>
		/// <param name="forceConnect">
		///     true if the application should forceably connect, taking control
		///     away from any other connection.  This is provided for access to 'modes'
		///     like Safe Mode, and is not recommended for general use.
		/// </param>
		public TelvarenConnectionInfo(string systemType, string hostName, string userName, 
			string password, bool forceConnect)
		{
			ConnectPrefix = DefaultConnectPrefix;

			// Nulls become empty strings so the string calls that follow cannot fail. An empty
			// system type gets the default prefix.
			if (systemType == null)
				systemType = "";

			if (hostName == null)
				hostName = "";

			if (userName == null)
				userName = "";

			if (password == null)
				password = "";

			SetConnectPrefix(systemType);
			SetHostNameAndAddress(hostName);
			UserName = userName;
			Password = password;
			ForceConnect = forceConnect;

		}

		/// <summary>
		///		A comma (',') delimited string describing connection information.
		///     <para>
		///		e.g., "SystemType@hostname, username, password, force"
		///     </para>
		///     <para>
		///     The "SystemType@" prefix is optional.  Recognized system
		///     types are "In-Sight", "DVT", "Test" and "DataMan", with In-Sight
		///     being the default type when not specified.  Any host name may have a
		///     "hostName~displayName" format specified.  This allows for
		///     setting a different host name, as opposed to display name, on
		///     the host string.  EG: 192.168.0.0~MyAWESOMEInSight would
		///     connect to the 192.168.0.0 device, but display a more meaningful
		///     name for the name of the machine.
		///     </para>
		///     <para>The username is required.</para>
		///     The password and the force flag are optional.  The force flag
		///     accepts "0", "false", "1", "-1" and "true".
		///     <para><b>Example:</b></para>
		///     <para>
		///     The example, "In-Sight@my-device, admin, , true", connects to the
		///     host using the In-Sight protocol.  The host name is my-device.
		///     The user name is admin, which has no password.  The value, "true"
		///     indicates that the application should connect despite any possibility
		///     that another user may be logged in remotely.
		///     </para>
		/// </summary>
		public TelvarenConnectionInfo(string connectionString)
		{
			ConnectPrefix = DefaultConnectPrefix;

			// Only an '@' after the first character and before the first ',' selects a system
			// type; a leading '@' is left in place and becomes part of the host name. Any later
			// '@' stays in the user name or password.
			int firstComma = connectionString.IndexOf(',');
			if (connectionString.IndexOf('@') > 0 && (firstComma < 0 || connectionString.IndexOf('@') < firstComma))
			{
				var components = connectionString.Split(new[] { '@' }, 2);

				SetConnectPrefix(components[0]);
				connectionString = components[1];
			}

			// Splitting on ',' means no part can itself hold a comma, so a password with a comma
			// in it is cut short and the rest is read as the force flag.
			var parts = connectionString.Split(',');

			// Fewer than two parts means the user name is missing, for example "my-device" alone
			// with no comma.
			if (parts.Length < 2)
				throw new ArgumentException(Strings.InvalidAutoConnectStringFormat);

			SetHostNameAndAddress(parts[0].Trim());
			UserName = parts[1].Trim();
			Password = parts.Length > 2 ? parts[2].Trim() : "";
			ForceConnect = false;

			// Parts past the fourth are ignored. A blank fourth part is not accepted, so "host,
			// user, pw, " throws instead of meaning false.
			if (parts.Length > 3)
			{
				// The invariant culture keeps "TRUE" and "FALSE" matching under cultures with
				// special casing rules, such as Turkish.
				switch (parts[3].Trim().ToLower(CultureInfo.InvariantCulture))
				{
					case "0":
					case "false":
						ForceConnect = false;
						break;
					case "1":
					case "-1":
					case "true":
						ForceConnect = true;
						break;
					default:
						throw new ArgumentException(string.Format(Strings.InvalidAutoConnectStringForce, parts[0].Trim(), parts[3].Trim()));
				}
			}
		}

		#endregion

		#region Operations
        /// <summary>
        ///     Get a TelvarenConnectionString from this object
        /// </summary>
        /// <returns>A TelvarenConnectionString with the information in this object</returns>
        internal TelvarenConnectionString ToConnectString()
        {
            // The values are joined without escaping, so a ';' or '=' inside a host, user or
            // password would change how the resulting string is read.
            string connectionString = "type=" + ConnectPrefix + ";"
                                    + "host=" + HostConnectName + ";"
                                    + "username=" + UserName + ";"
                                    + "password=" + Password + ";"
                                    + "force=" + (ForceConnect ? "1" : "0") + ";";
            return new TelvarenConnectionString(connectionString);
        }

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>Device information as a string</returns>
		public override string ToString()
		{
			// The display name can be empty after "host~" with nothing after the '~', and in that
			// case the connect name is shown.
			if (!string.IsNullOrEmpty(HostDisplayName))
				return HostDisplayName;

			return HostConnectName;
		}

		#endregion

		#region Private Members

		const string DefaultConnectPrefix = "telvaren-isp";

		private string[,] DeviceMap =
		{
			{"In-Sight", "telvaren-isp"},
			{"DVT", "telvaren-intellect"},
			{"Test", "telvaren-test"},
			{"DataMan", "telvaren-dataman"}
		};

		void SetConnectPrefix(string systemType)
		{
			// Lowercasing here uses the current culture, unlike the invariant casing used for the
			// force flag.
			systemType = systemType.ToLower();

			// Each row maps a readable type name to its connect prefix, and names are matched
			// without regard to case. For example, "dataman" gives "telvaren-dataman".
			for (int i = 0; i < DeviceMap.GetLength(0); i++)
			{
				if (DeviceMap[i, 0].ToLower() == systemType)
				{
					ConnectPrefix = DeviceMap[i, 1];
					return;
				}
			}

			// An unknown type, including an empty one, falls back to the In-Sight prefix and is
			// kept in SystemType in lowercase. A recognised type leaves SystemType as it was.
			ConnectPrefix = DefaultConnectPrefix;
			SystemType = systemType;
		}

		/// <summary>
		/// Separates the host name from display name if they are not the same.
		/// </summary>
		/// <param name="host">Host name and display name as string</param>
		void SetHostNameAndAddress(string host)
		{
			host = host.Trim();

			int i = host.IndexOf('~');
			if (i >= 0)
			{
				HostConnectName = host.Substring(0, i);
				HostDisplayName = host.Substring(i + 1);
			}
			else
			{
				HostDisplayName = HostConnectName = host;
			}
		}

		#endregion

		#region Properties
        /// <summary>
        /// An string describing the system type (e.g., "In-Sight", "DVT", "Test", etc.)
        /// </summary>
        public String SystemType { get; set; }

        /// <summary>
        /// The user name.
        /// </summary>
        public String UserName { get; set; }

        /// <summary>
        /// The password.
        /// </summary>
        public String Password { get; set; }

        /// <summary>
        /// The name of the device to display.
        /// </summary>
        public String HostDisplayName { get; set; }

        /// <summary>
        /// The host name, IP address or device name to connect to.
        /// </summary>
        public String HostConnectName { get; set; }

        /// <summary>
        /// Force connection
        /// </summary>
        public bool ForceConnect { get; set; }

		#endregion

	}
}
