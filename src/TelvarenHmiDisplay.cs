using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Components.Internal;

namespace Cognex.Telvaren.Components
{
	/// <summary>
	/// The TELVAREN HMI Display Control displays user-customized screen views for one or more TELVAREN systems.
	/// </summary>
    public partial class TelvarenHmiDisplay : Control, ITelvarenServiceProvider, ITelvarenDisplayGui
	{
		#region Constructors / Initialization

		/// <summary>
		///		Default constructor
		/// </summary>
		public TelvarenHmiDisplay()
		{
			// Compact Framework forms often start with no synchronization context, so one is
			// installed that marshals through this control's BeginInvoke and Invoke. Later code
			// posting back to the UI thread depends on this, so it must run before the inner
			// display is created.
			if (SynchronizationContext.Current == null)
				SynchronizationContext.Current = new SynchronizationContext(
					BeginInvoke, Invoke);

			InitializeComponent();

            // Inner display events are re-raised with this control as sender, so subscribers see
            // the public control and not the internal one.
            telvarenDisplay.ServicesChanged +=
                new EventHandler(telvarenDisplay_ServicesChanged);
            telvarenDisplay.ConnectionStateChanged +=
                new EventHandler(telvarenDisplay_ConnectionStateChanged);
            // Forwarding Click lets handlers attached to this control fire when the inner display,
            // which covers it, is tapped.
            telvarenDisplay.Click += new EventHandler(telvarenDisplay_Click);
		}

        private void telvarenDisplay_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

		#endregion

		#region Destructor(s) / Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// Detaching only while the inner display is alive avoids touching a disposed
				// control. Creating a fresh delegate still removes the handler because delegates
				// compare by target and method.
				if (!telvarenDisplay.IsDisposed)
				{
					telvarenDisplay.ServicesChanged -=
						new EventHandler(telvarenDisplay_ServicesChanged);
					telvarenDisplay.ConnectionStateChanged -=
						new EventHandler(telvarenDisplay_ConnectionStateChanged);
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns an object specifying connection information, usually
		/// provided by another component.  An alternative is the
		/// <see cref="AutoConnectString">AutoConnectString()</see> property
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public TelvarenSystemConnectionInfo SystemConnectionInfo
		{
			get { return telvarenDisplay.SystemConnectionInfo; }
		}

		/// <summary>
		/// The screen container for the control.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public ITelvarenScreenContainer ScreenContainer
		{
			get { return telvarenDisplay; }
		}

		/// <summary>
		/// The version of the assembly.
		/// </summary>
		[Browsable(false)]
		public string Version
		{
			get
			{
				Version v = typeof(TelvarenHmiDisplay).Assembly.GetName().Version;
				return v.ToString(2) + "." + v.Revision.ToString();
			}
		}

		/// <summary>
		/// Event raised to reflect that the online state, operator auth. and/or login state
		/// of the attached device has changed.  This will be raised regardless of the log-in source
		/// of the operator.
		/// </summary>
		/// <remarks>
		/// Use ConnectionState, OnlineOfflineService, and LogonService to determine real cause
		/// for this event.
		/// </remarks>
		public event EventHandler ConnectionStateChanged;

		/// <summary>
		/// The connection state
		/// </summary>
		[Browsable(false)]
		public TelvarenConnectionState ConnectionState
		{
			get { return telvarenDisplay.ConnectionState; }
		}

		/// <summary>
		/// An auto-connection string in the format: [SystemType@] HostName, UserName[, Password[, ForceConnect]]].
		/// </summary>
		/// <remarks>
		/// Only the hostname and the username are required.  The system type, password and
		/// force flag are optional and separated by commas.
		///
		/// For example, "In-Sight@my-device, admin," will connect to the device my-device as the user 'admin'
		/// with a blank password.
		///
		/// Specifying ForceConnect is only useful for developers.  If any other user or operator
		/// is logged in to the device, specifying this property will forcibly log them out.  All users of the
		/// device will be notified of this operation.
		/// </remarks>
		[DefaultValue((string)null), Category("Behavior"),
			Description(
			@"An auto-connection string in the format: [SystemType@] HostName, UserName[, Password[, ForceConnect]]].")]
		public string AutoConnectString
		{
			get
			{
				return telvarenDisplay.AutoConnectString;
			}

			set
			{
				telvarenDisplay.AutoConnectString = value;
			}
		}

		/// <summary>
		/// Get the connection information.
		/// </summary>
		public TelvarenConnectionInfo ConnectionInfo
		{
			get { return telvarenDisplay.ConnectionInfo; }
		}

		/// <summary>
		/// Connect to a host specific by the content in the <paramref name="connectionString"/>
		/// </summary>
		public void Connect(string connectionString)
		{
			TelvarenConnectionInfo connectionInfo = new TelvarenConnectionInfo(connectionString);
			// A malformed string throws ArgumentException from the parse before any connection
			// attempt is made.
			Connect(connectionInfo);
		}

		/// <summary>
		/// Connect to the device provided in the connectInfo object
		/// </summary>
		/// <param name="connectInfo">Connection information</param>
		internal void Connect(TelvarenConnectionInfo connectInfo)
		{
			telvarenDisplay.Connect(connectInfo);
		}

		/// <summary>
		/// Disconnect from any currently-connected cognex device.
		/// </summary>
		public void Disconnect()
		{
			telvarenDisplay.Disconnect();
		}

		/// <summary>
		/// When true, large handles are used for graphical manipulation of Regions of Interest.
		///  Set false to use compact handles.
		/// </summary>
		/// <remarks>
		/// The value of this property is stored at the application scope.
		/// </remarks>
		public static bool UseLargeGraphicHandles
		{
			get
			{
				// Any UI type other than Compact counts as large handles, while setting true
				// always stores Training. This is a process-wide setting and not a per-control
				// one.
				return TelvarenApplication.Configuration.SystemUIType != UIType.Compact;
			}
			set
			{
				TelvarenApplication.Configuration.SystemUIType = value
					? UIType.Training : UIType.Compact;
			}
		}

		/// <summary>
		/// The amount of time (in minutes) of inactivity before the operator will be logged out.
		/// </summary>
		[Category("Security"),
			Description(
			"The amount of time (in minutes) of inactivity before the operator will be logged out.")]
		public int IdleTimeout
		{
			get
			{
				return telvarenDisplay.IdleTimeout;
			}
			set
			{
				telvarenDisplay.IdleTimeout = value;
			}
		}

		/// <summary>
		/// Restarts the idle timer.
		/// </summary>
		public void RestartIdleTimer()
		{
			telvarenDisplay.RestartIdleTimer();
		}

		/// <summary>
		/// Gets the current status message.
		/// </summary>
		[Browsable(false)]
		public string StatusMessage
		{
			get { return telvarenDisplay.StatusMessage; }
		}

		/// <summary>
		/// Event raised when the value of the StatusMessage changed.
		/// </summary>
		[Category("Property Changed"),
		Description("Event raised when the value of the StatusMessage changed.")]
		public event EventHandler StatusMessageChanged
		{
			add { telvarenDisplay.StatusMessageChanged += value; }
			remove { telvarenDisplay.StatusMessageChanged -= value; }
		}

		/// <summary>
		/// Gets the current connection exception.
		/// </summary>
		[Browsable(false)]
		public Exception ConnectionException
		{
			get { return telvarenDisplay.ConnectionException; }
		}

		/// <summary>
		/// Gets the image save settings.
		/// </summary>
		[Browsable(false)]
		public TelvarenImageSaveSettings ImageSaveSettings
		{
			get { return telvarenDisplay.ImageSaveSettings; }
		}
		/// <summary>
		/// Shows the Textbox entry screen.
		/// </summary>
		public void ShowTextEntryScreen(string prompt, string text, bool password, int maxLength,
			TelvarenTextEntryValidator validator, TelvarenTextEditCompletedHandler onClosed)
		{
			TelvarenTextEntryScreen.Show(telvarenDisplay, prompt, text, password, maxLength,
				delegate(string t)
				{
					if (validator != null)
						return validator(t);
					return null;
				},
				delegate(TelvarenDialogResult result, string newValue)
				{
					if (onClosed != null)
						onClosed(result, newValue);
				});
		}

		/// <summary>
		/// Show the numeric entry screen.
		/// </summary>
		public void ShowNumericEntryScreen(double number, double min, double max, double step, int decimalPlaces,
			TelvarenNumericValidator validator, TelvarenNumericEditCompletedHandler onClosed)
		{
			TelvarenNumericEntryScreen.Show(telvarenDisplay, number, min, max,
				step, decimalPlaces, delegate(string text)
				{
					if (validator != null)
						return validator(text);
					return null;
				}, delegate(TelvarenDialogResult result, double newValue)
				{
					if (onClosed != null)
						onClosed(result, newValue);
				});
		}

		/// <summary>
		/// Shows the select option screen.
		/// </summary>
		public void ShowSelectOptionScreen(int selectedIndex, string[] options,
			TelvarenSelectOptionCompletedHandler onClosed)
		{
			TelvarenSelectOptionsScreen.Show(telvarenDisplay, selectedIndex, options,
				delegate(TelvarenDialogResult result, int selectedIndexResult, string selectedText)
				{
					// A null onClosed is allowed, so callers may show the option list without
					// needing a result.
					if (onClosed != null)
						onClosed(result, selectedIndexResult, selectedText);
				});
		}

		/// <summary>
		/// Gets the results service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenTaggedResultsService ResultsService
		{
			// Each service property looks the service up again on every read, so the result tracks
			// ServicesChanged and may differ between reads.
			get { return (ITelvarenTaggedResultsService)GetService(typeof(ITelvarenTaggedResultsService)); }
		}

		/// <summary>
		/// Gets the online/offline service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenOnlineOfflineService OnlineOfflineService
		{
			get
			{
				return (ITelvarenOnlineOfflineService)GetService(typeof(ITelvarenOnlineOfflineService));
			}
		}

		/// <summary>
		/// Gets the live acquisition service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenLiveAcquisitionService LiveAcquisitionService
		{
			get
			{
				return (ITelvarenLiveAcquisitionService)GetService(typeof(ITelvarenLiveAcquisitionService));
			}
		}

		/// <summary>
		/// Gets the software trigger service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenSoftwareTriggerService SoftTriggerService
		{
			get { return (ITelvarenSoftwareTriggerService)GetService(typeof(ITelvarenSoftwareTriggerService)); }
		}

		/// <summary>
		/// Gets the change job service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenChangeJobService ChangeJobService
		{
			get { return (ITelvarenChangeJobService)GetService(typeof(ITelvarenChangeJobService)); }
		}

		/// <summary>
		/// Gets the save job service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenSaveJobService SaveJobService
		{
			get { return (ITelvarenSaveJobService)GetService(typeof(ITelvarenSaveJobService)); }
		}

		/// <summary>
		/// Gets the file system service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenFileSystemService FileSystemService
		{
			get { return (ITelvarenFileSystemService)GetService(typeof(ITelvarenFileSystemService)); }
		}

		/// <summary>
		/// Gets the image transfer service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenImageTransferService ImageTransferService
		{
			get
			{
				return (ITelvarenImageTransferService)GetService(typeof(ITelvarenImageTransferService));
			}
		}

		/// <summary>
		/// Gets the results queue reject action service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenResultsQueueRejectActionService RQRejectActionService
		{
			get
			{
				return (ITelvarenResultsQueueRejectActionService)GetService(typeof(ITelvarenResultsQueueRejectActionService));
			}
		}

		/// <summary>
		/// Gets the edit custom view screen service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenEditCustomViewScreenService EditCustomViewScreenService
		{
			get
			{
				return (ITelvarenEditCustomViewScreenService)
					GetService(typeof(ITelvarenEditCustomViewScreenService));
			}
		}

		/// <summary>
		/// Gets the train font screen service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenTrainFontScreenService TrainFontScreenService
		{
			get
			{
				return (ITelvarenTrainFontScreenService)
					GetService(typeof(ITelvarenTrainFontScreenService));
			}
		}

		/// <summary>
		/// Gets the logon service.
		/// </summary>
		[Browsable(false)]
		public ITelvarenLogonService LogonService
		{
			get { return (ITelvarenLogonService)GetService(typeof(ITelvarenLogonService)); }
		}

		/// <summary>
		/// Gets a service from the TelvarenDisplay object.
		/// </summary>
		public object GetService(Type serviceType)
		{
			// Requests for the display GUI interface return the inner display itself. All other
			// requests are passed to its own provider, and unavailable services come back as
			// whatever that provider returns.
			if (serviceType == typeof(ITelvarenDisplayGui))
				return telvarenDisplay;

			return telvarenDisplay.GetService(serviceType);
		}

		/// <summary>
		/// Event raised when the Services collection changed.
		/// </summary>
		public event EventHandler ServicesChanged;

		private void telvarenDisplay_ServicesChanged(object sender, EventArgs e)
		{
			// Subscriber exceptions are logged and swallowed so a faulty handler cannot break the
			// inner display's event raising.
			try
			{
				if (ServicesChanged != null)
					ServicesChanged(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("telvarenDisplay_ServicesChanged", ex);
			}
		}

        /// <summary>
        /// An internal method that routes the signal from the TelvarenDisplay into public events
        /// </summary>
        private void telvarenDisplay_ConnectionStateChanged(object sender, EventArgs e)
        {
            // The same rule applies here: exceptions from subscribers are logged as critical and
            // are not passed on to the inner display.
            try
            {
                if (ConnectionStateChanged != null)
                    ConnectionStateChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("telvarenDisplay_ConnectionStateChanged", ex);
            }
        }

		/// <summary>
		/// Gets or sets a directory path to the application settings for
		/// the TELVAREN HMI Display Control.  This is a static operation, and
		/// it will be effective for all TelvarenHmiDisplay objects.
		/// </summary>
		[Browsable(false)]
		public static string ApplicationSettingsPath
		{
			get { return TelvarenDisplay.ApplicationSettingsPath; }
			// Static and shared by all instances, so changing it affects every display in the
			// process.
			set { TelvarenDisplay.ApplicationSettingsPath = value; }
		}

		/// <summary>
		/// The image quality (when not focusing).
		/// </summary>
		[Category("Image Quality"),
		Description("The image quality (when not focusing).")]
		public TelvarenImageQuality OnlineImageQuality
		{
			get
			{
				return telvarenDisplay.OnlineImageQuality;
			}
			set
			{
				telvarenDisplay.OnlineImageQuality = value;
			}
		}

		/// <summary>
		/// The image quality (when focusing).
		/// </summary>
		[Category("Image Quality"),
		Description("The image quality (when focusing).")]
		public TelvarenImageQuality LiveImageQuality
		{
			get
			{
				return telvarenDisplay.LiveImageQuality;
			}
			set
			{
				telvarenDisplay.LiveImageQuality = value;
			}
		}

		/// <summary>
		/// Gets the cultures installed for the application.
		/// </summary>
		public static CultureInfo[] InstalledCultures
		{
			get { return TelvarenApplication.Configuration.InstalledCultures; }
		}

		/// <summary>
		/// Gets/sets the culture to use for the runtime gui. The culture is a per process setting.
		/// </summary>
		public static CultureInfo Culture
		{
			get { return TelvarenApplication.Culture; }
			// Culture is per process, so setting it from one control changes the runtime GUI
			// language of all of them.
			set { TelvarenApplication.Culture = value; }
		}

		/// <summary>
		/// The status level style.
		/// </summary>
		[Category("GUI"), Description("The status level style.")]
		public TelvarenStatusLevelStyle StatusLevelStyle
		{
			get
			{
				return telvarenDisplay.StatusLevelStyle;
			}
			set
			{
				telvarenDisplay.StatusLevelStyle = value;
			}
		}

		/// <summary>
		/// A flag that determines whether or not the system status panel is shown.
		/// </summary>
		[Category("GUI"),
			Description("A flag that determines whether or not the system status panel is shown.")]
		public bool ShowStatusPanel
		{
			get
			{
				return telvarenDisplay.ShowStatusPanel;
			}
			set
			{
				telvarenDisplay.ShowStatusPanel = value;
			}
		}

		/// <summary>
		/// A flag that indicates whether the system status panel should be enabled.
		/// </summary>
		[Browsable(false)]
		public bool ShowStatusPanelEnabled
		{
			get
			{
				return telvarenDisplay.ShowStatusPanelEnabled;
			}
		}

		/// <summary>
		/// Event raised when the value of the ShowStatusPanelEnabled changed.
		/// </summary>
		[Category("Property Changed"),
		Description("Event raised when the value of the ShowStatusPanelEnabled changed.")]
		public event EventHandler ShowStatusPanelEnabledChanged
		{
			add	{telvarenDisplay.ShowStatusPanelEnabledChanged += value;}
			remove{telvarenDisplay.ShowStatusPanelEnabledChanged -= value;}
		}

		/// <summary>
		/// Designates which sub-controls are enabled for the status panel and filmstrip.
		/// </summary>
		[Category("GUI"),
		Description("Designates which sub-controls are enabled for the status panel and filmstrip.")]
		public TelvarenOperatorControls OperatorControls
		{
			get
			{
				return telvarenDisplay.OperatorControls;
			}
			set
			{
				telvarenDisplay.OperatorControls = value;
			}
		}

		/// <summary>
		/// The display state
		/// </summary>
		[Browsable(false)]
		public TelvarenDisplayState DisplayState
		{
			get { return telvarenDisplay.DisplayState; }
		}

		/// <summary>
		/// Event raised when the value of the DisplayState property changed.
		/// </summary>
		/// <seealso cref="DisplayState"/>
		[Category("Property Changed"),
		Description("Event raised when the value of the DisplayState property changed.")]
		public event EventHandler DisplayStateChanged
		{
			add{telvarenDisplay.DisplayStateChanged += value;}
			remove{telvarenDisplay.DisplayStateChanged -= value;}
		}

		/// <summary>
		/// A flag that determines whether or not the filmstrip is shown.
		/// </summary>
		[Category("GUI"),
		Description("A flag that determines whether or not the filmstrip is shown.")]
		public bool ShowFilmstrip
		{
			get
			{
				return telvarenDisplay.ShowFilmstrip;
			}
			set
			{
				telvarenDisplay.ShowFilmstrip = value;
			}
		}

		/// <summary>
		/// A flag that indicates whether the filmstrip should be shown.
		/// </summary>
		[Browsable(false)]
		public bool ShowFilmstripEnabled
		{
			get
			{
				return telvarenDisplay.ShowFilmstripEnabled;
			}
		}

		/// <summary>
		/// Event raised when the value of the ShowFilmstripEnabled changed.
		/// </summary>
		[Category("Property Changed"),
		Description("Event raised when the value of the ShowFilmstripEnabled changed.")]
		public event EventHandler ShowFilmstripEnabledChanged
		{
			add {telvarenDisplay.ShowFilmstripEnabledChanged += value;}
			remove {telvarenDisplay.ShowFilmstripEnabledChanged -= value;}
		}

		/// <summary>
		/// Returns an array of the available view screens
		/// </summary>
		[Browsable(false)]
		public ITelvarenNamedItem[] AvailableViews
		{
			get { return telvarenDisplay.AvailableViews; }
		}

		/// <summary>
		/// Select a view by its name.
		/// </summary>
		/// <param name="viewName">The view to display first (assuming it is not secured).</param>
		/// <remarks>
		/// The viewName is optional.  You can specify the View (case-sensitive name from the list of
		/// <see cref="AvailableViews">AvailableViews</see>), or if left empty or null, the first view in the list (index 0)
		/// will be selected.
		/// </remarks>
		public void SelectView(string viewName)
		{
			telvarenDisplay.SelectView(viewName);
		}

		/// <summary>
		/// Select a view by it's index.
		/// </summary>
		/// <param name="index">
		///		The vew to display first (assuming it is not secured).  Index is zero-based
		///		(the first View (index 0) is the Operator Page).
		/// </param>
		public void SelectView(int index)
		{
			telvarenDisplay.SelectView(index);
		}

		#endregion
	}
}
