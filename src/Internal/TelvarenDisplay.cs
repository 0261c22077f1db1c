/*
 * Hosts a vision-system display made of a view control, a filmstrip of queued results and a status
 * panel, all tied to one system connection at a time. Connect builds the connection, a connection
 * view and a connection manager, then a UI timer keeps calling BeginConnect; connection and system
 * events come back through SetDisplayState, BindServices and UnbindAllServices, which hand the
 * connected system's services to the child controls. The same object acts as an edit service,
 * routing values to text, numeric or option screens, and as a logon service that checks a typed
 * password and logs off after an idle period. Service lookups go through local services, then the
 * base class, then the connected system.
 */
using System;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Controls.Drawing;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;
using TelvarenView = Cognex.Telvaren.View;

namespace Cognex.Telvaren.Components.Internal
{
  internal partial class TelvarenDisplay : TelvarenScreenContainer, ITelvarenEditService, ITelvarenLogonService, ITelvarenServiceProvider, ITelvarenDisplayGui
  {
    /// <summary>
    /// Period of the reconnect timer; while a connect info is set, each tick at this period calls
    /// BeginConnect again.
    /// </summary>
    private const int CNXDISPLAY_CONNECT_INTERVAL_MSEC = 2000;
    private const string CNXISP_URL_PREFIX = "telvaren-isp://";
    /// <summary>
    /// Name of the view the new connection view is told to show in Connect.
    /// </summary>
    private const string TELVAREN_CONNECTION_VIEW_DEFAULT_VIEW = "AllSystems";
    /// <summary>
    /// Maximum length passed to the password entry screen in RequestAuthorization.
    /// </summary>
    private const int TELVAREN_MAX_SENSOR_PASSWORD_LEN = 62;

    /// <summary>
    /// Built from ApplicationSettingsPath in the constructor, registered with the platform, and
    /// also returned by InternalGetService for ITelvarenSettingsStorageService.
    /// </summary>
    private TelvarenSettingsFileService _telvarenSettingsFileService;
    /// <summary>
    /// Enabled by Connect and disabled by Disconnect; as a Windows Forms timer its ticks run on the
    /// UI thread.
    /// </summary>
    private System.Windows.Forms.Timer _beginConnectTimer;
    /// <summary>
    /// Reentrancy guard, so a tick that is still inside BeginConnect does not start a second call.
    /// </summary>
    private bool _inBeginConnectTick;
    /// <summary>
    /// Manager and connection are created together in Connect and cleared and disposed together in
    /// DisposeConnection; both are null while disconnected, which the getters check before reaching
    /// ConnectedSystem.
    /// </summary>
    private TelvarenSystemConnectionManager _connectionManager;
    private TelvarenSystemConnection _connection;
    /// <summary>
    /// Results queue taken from the connected system in BindServices; its frozen state gates the
    /// view control and the Save Images action.
    /// </summary>
    private ITelvarenResultsQueueService _qService;
    private TelvarenStatusLevelStyle _statusLevelStyle;
    private bool _bOperatorLoggedOn;
    /// <summary>
    /// Recreated on every LogOnOperator; null before the first logon, after a timeout and when the
    /// idle timeout is zero or less.
    /// </summary>
    private TelvarenIdleTimer _logoutTimer;
    private TelvarenImageSaveSettings _imageSaveSettings;
    private TelvarenImageSaver _imageSaver;
    private TelvarenEventNotifier _stateChangedNotifier;
    /// <summary>
    /// Holds the connection view made in Connect; Disconnect and Dispose dispose the held view and
    /// set the handle to null.
    /// </summary>
    private TelvarenReferenceHandle<TelvarenSystemConnectionView> _displayedViewHandle;
    private bool _showFilmstrip = true;
    /// <summary>
    /// The two ...Enabled flags are set by SetDisplayState, false only while editing, and raise
    /// their own change events; the plain Show flags hold the caller's choice.
    /// </summary>
    private bool _showFilmstripEnabled = true;
    private bool _showStatusPanel = true;
    private bool _showStatusPanelEnabled = true;
    /// <summary>
    /// Starts at Normal, but the SetDisplayState call in the constructor moves it to NotConnected
    /// because no connection exists yet.
    /// </summary>
    private TelvarenDisplayState _displayState = TelvarenDisplayState.Normal;
    private TelvarenImageQuality _onlineImageQuality = TelvarenImageQuality.High;
    private TelvarenImageQuality _liveImageQuality = TelvarenImageQuality.High;
    /// <summary>
    /// Idle logout period in minutes; a value of zero or less makes RestartIdleTimer dispose the
    /// idle timer instead of arming it.
    /// </summary>
    private int _idleTimeoutMinutes = 10;

    /// <summary>
    /// Raised at the end of BindServices and, when asked, by UnbindAllServices, so listeners can
    /// query GetService again.
    /// </summary>
    public event EventHandler ServicesChanged;

    public event EventHandler ConnectionStateChanged;

    public event EventHandler DisplayStateChanged;

    /// <summary>
    /// Settings service and its platform registration come first, before InitializeComponent
    /// creates the child controls; the notifier, saver and timer follow, and the display state is
    /// computed last.
    /// </summary>
    public TelvarenDisplay()
    {
      _telvarenSettingsFileService = new TelvarenSettingsFileService(ApplicationSettingsPath);
      // Registered platform-wide, so the registration reflects ApplicationSettingsPath as it stood
      // when this display was constructed.
      TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ITelvarenSettingsStorageService), _telvarenSettingsFileService);

      InitializeComponent();

      _stateChangedNotifier = new TelvarenEventNotifier();
      _stateChangedNotifier.Notify += new EventHandler(stateChangedNotifier_Notify);

      _imageSaveSettings = new TelvarenImageSaveSettings();

      // The saver is given this display and the view control it captures images from.
      _imageSaver = new TelvarenImageSaver(this, telvarenViewControl);

      _beginConnectTimer = new System.Windows.Forms.Timer();

      // Set the connect timeout to two seconds.
      _beginConnectTimer.Interval = CNXDISPLAY_CONNECT_INTERVAL_MSEC;
      // The timer is only wired here; it stays disabled until Connect enables it.
      _beginConnectTimer.Tick += new EventHandler(BeginConnectTimer_Tick);

      // With no connection yet, ConnectionState is not Online, so this sets NotConnected and
      // disables the view control.
      SetDisplayState();

      // note that we do not expose this in the interface, but we could
      // a public property (hidden) that exposes all alternatives

      // we use this until sorted filmstrip can handle dynamic changes
      // and until there is a better way to "lock down" a control to so that
      // it can be hidden from the user
      telvarenFilmstrip.SaveImagesVisible = ((telvarenStatusPanel.OperatorControls & TelvarenOperatorControls.SaveImages) != 0);
      // Clicking Save Images in the filmstrip leads into the save flow in
      // telvarenFilmstrip_SaveImagesClicked.
      telvarenFilmstrip.SaveImagesClicked += new EventHandler(telvarenFilmstrip_SaveImagesClicked);
    }

    /// <summary>
    /// Re-raises the notifier's event as ConnectionStateChanged, with this display as the sender.
    /// </summary>
    private void stateChangedNotifier_Notify(object sender, EventArgs e)
    {
      if (ConnectionStateChanged != null)
      {
        ConnectionStateChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Opening or switching screens flips the state between Normal and Editing while online; the
    /// state is updated before the base handler runs.
    /// </summary>
    protected override void OnCurrentScreenChanged()
    {
      SetDisplayState();
      base.OnCurrentScreenChanged();
    }

    /// <summary>
    /// Here the base handler runs first, then the state is recomputed, the view is reassigned to
    /// the view control and the display is repainted.
    /// </summary>
    protected override void OnScreenClosed()
    {
      base.OnScreenClosed();
      SetDisplayState();
      ReParentView();
      Refresh();
    }
    /// <summary>
    /// Assigns the view control's current view back to it, so the control runs its View setter
    /// again with the same view.
    /// </summary>
    internal void ReParentView()
    {
      telvarenViewControl.View = telvarenViewControl.View;
    }
    /// <summary>
    /// Online gives Normal with no open screen and Editing with one; any other connection state,
    /// including no connection, gives NotConnected. DisplayStateChanged fires only on a real
    /// change, for example Normal to Editing when a screen opens.
    /// </summary>
    private void SetDisplayState()
    {
      bool fireDisplayStateChanged = false;

      if (ConnectionState == TelvarenConnectionState.Online)
      {
        // if this is the case, we are not in demand mode...

        TelvarenDisplayState newdisplaystate = (CurrentScreen == null) ? TelvarenDisplayState.Normal : TelvarenDisplayState.Editing;
        // A second call with an unchanged screen leaves the state as is and raises no event.
        if (newdisplaystate != _displayState)
        {
          _displayState = newdisplaystate;

          fireDisplayStateChanged = true;
        }

      }
      else if (_displayState != TelvarenDisplayState.NotConnected) // display state not disconnected, but connection print is offline
      {
        // Leaving the online state closes every open screen with OK_CANCEL, once; later calls
        // while still offline skip this branch.
        _displayState = TelvarenDisplayState.NotConnected;
        CloseAllScreens(TelvarenDialogResult.OK_CANCEL);
        fireDisplayStateChanged = true;
      }

      // Runs on every call, so the view control's Enabled state follows the queue and display
      // state even when the state itself did not change.
      UpdateViewControl();

      if (fireDisplayStateChanged)
      {
        if (DisplayStateChanged != null)
        {
          DisplayStateChanged(this, EventArgs.Empty);
        }
      }

      // Only Editing disables these; Normal and NotConnected both enable them.
      ShowFilmstripEnabled = (_displayState != TelvarenDisplayState.Editing);
      ShowStatusPanelEnabled = (_displayState != TelvarenDisplayState.Editing);
    }

    /// <summary>
    /// Teardown order: screens closed, services unbound, view detached, connection and manager
    /// disposed, then the connection view, timers and designer components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {

        CloseAllScreens(TelvarenDialogResult.OK_CANCEL);

        // false, so no ServicesChanged is raised while the control is being torn down.
        UnbindAllServices(false);

        if (_stateChangedNotifier != null)
        {
          _stateChangedNotifier = null;
        }

        _connectInfo = null;

        _systemConnectInfo = null;

        // The view needs to be set to null before the System gets disposed to avoid UpdateView() being called before the
        // new system is created, which would create and throw away a whole bunch of circular buffers.
        telvarenViewControl.View = null;

        // Runs after the view is detached, as the comment above requires.
        DisposeConnection();

        // The connection view made in Connect is disposed here, after its connection, as
        // Disconnect does.
        if (_displayedViewHandle.Get() != null)
        {
          _displayedViewHandle.Get().Dispose();
        }
        _displayedViewHandle.Set(null);

        if (_beginConnectTimer != null)
        {
          _beginConnectTimer.Dispose();
          _beginConnectTimer = null;
        }

        if (this.components != null)
        {
          this.components.Dispose();
        }

        if (_logoutTimer != null)
        {
          _logoutTimer.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Changing the value while a system is connected calls LogOnOperator, which rebuilds the idle
    /// timer with the new period and also marks the operator as logged on.
    /// </summary>
    public int IdleTimeout
    {
      get
      {
        return _idleTimeoutMinutes;
      }

      set
      {
        if (_idleTimeoutMinutes != value)
        {
          _idleTimeoutMinutes = value;

          if (_connection != null && _connection.ConnectedSystem != null)
          {
            LogOnOperator();
          }
        }
      }
    }

    /// <summary>
    /// if the idletimeout is set, this method restarts the timer. Needs to be called when
    /// the user...
    ///   - types in this control
    ///   - uses the client
    ///   - interacts with the client (zoom, pan, etc)
    /// </summary>
    public void RestartIdleTimer()
    {
      if (_idleTimeoutMinutes > 0)
      {
        // Minutes are turned into hours, minutes and seconds: 10 gives 600 s and a span of
        // 0:10:00; 90 gives 5400 s, 5400 / 3600 = 1 hour, (5400 % 3600) / 60 = 30 minutes, 0
        // seconds.
        int timeSec = _idleTimeoutMinutes * 60;
        TimeSpan duration = new TimeSpan(timeSec / (60 * 60), (timeSec % (60 * 60)) / 60, timeSec % 60);

        if (_logoutTimer != null)
        {
          // Setting Duration is what restarts the countdown; when no timer exists yet, nothing
          // happens.
          _logoutTimer.Duration = duration;
        }
      }
      else if (_logoutTimer != null)
      {
        // A timeout of zero or less removes the timer without logging the operator off, so the
        // logon then lasts until LogOffOperator is called.
        _logoutTimer.Dispose();
        _logoutTimer = null;
      }
    }

    /// <summary>
    /// Read-only reference; callers change the settings object itself, which the save flow reads
    /// when Save Images is clicked.
    /// </summary>
    public TelvarenImageSaveSettings ImageSaveSettings
    {
      get
      {
        return _imageSaveSettings;
      }
    }

    #region ITelvarenDisplayGui Members

    /// <summary>
    /// The setter pushes the style to both the filmstrip and the status panel only when the value
    /// differs from the stored one.
    /// </summary>
    public TelvarenStatusLevelStyle StatusLevelStyle
    {
      get
      {
        return _statusLevelStyle;
      }

      set
      {
        if (_statusLevelStyle != value)
        {
          _statusLevelStyle = value;
          telvarenFilmstrip.StatusLevelStyle = _statusLevelStyle;
          telvarenStatusPanel.StatusLevelStyle = _statusLevelStyle;
        }
      }
    }

    public TelvarenImageQuality OnlineImageQuality
    {
      get
      {
        return _onlineImageQuality;
      }

      set
      {
        _onlineImageQuality = value;
      }
    }

    public TelvarenImageQuality LiveImageQuality
    {
      get
      {
        return _liveImageQuality;
      }

      set
      {
        _liveImageQuality = value;
      }
    }

    public TelvarenDisplayState DisplayState
    {
      get
      {
        return _displayState;
      }
    }

    /// <summary>
    /// With no connection this returns -1 cast to the enum, which is not Online, so SetDisplayState
    /// and the other callers treat it as disconnected.
    /// </summary>
    public TelvarenConnectionState ConnectionState
    {
      get
      {
        if (_connection == null)
        {
          return (TelvarenConnectionState)(-1);
        }
        else
        {
          return _connection.ConnectionState;
        }
      }
    }

    TelvarenConnectionInfo _connectInfo;
    private string _connectString = "";
    /// <summary>
    /// A null value is stored as "". Any change disconnects first; a non-empty value then connects
    /// with connection info parsed from the string, while an empty one leaves the display
    /// disconnected.
    /// </summary>
    public string AutoConnectString
    {
      get
      {
        return _connectString;
      }

      set
      {
        if (value == null)
        {
          value = "";
        }

        if (_connectString != value)
        {
          _connectString = value;

          Disconnect();

          // If connect string is not empty, connect to new connect string
          if (_connectString.Length > 0)
          {
            Connect(new TelvarenConnectionInfo(_connectString));
          }


        }
      }

    }

    /// <summary>
    /// Reads through to the current manager, so the value changes when Connect or Disconnect swaps
    /// or drops the manager.
    /// </summary>
    public string StatusMessage
    {
      get
      {
        // There's never a status message if there's no connection manager, so
        // this is not an error condition.
        if (_connectionManager != null)
        {
          return _connectionManager.StatusMessage;
        }
        else
        {
          return "";
        }
      }
    }

    public event EventHandler StatusMessageChanged;

    /// <summary>
    /// Like StatusMessage, this comes from the current manager and is null while none exists.
    /// </summary>
    public Exception ConnectionException
    {
      get
      {
        // There's never an error if there's no connection manager, so
        // this is not an error condition.
        if (_connectionManager != null)
        {
          return _connectionManager.ConnectionException;
        }
        else
        {
          return null;
        }
      }
    }

    public TelvarenConnectionInfo ConnectionInfo
    {
      get
      {
        return _connectInfo;
      }
    }

    private TelvarenSystemConnectionInfo _systemConnectInfo;

    /// <summary>
    /// Built in Connect from the connect info and cleared in Disconnect and Dispose.
    /// </summary>
    internal TelvarenSystemConnectionInfo SystemConnectionInfo
    {
      get
      {
        return _systemConnectInfo;
      }
    }
    /// <summary>
    /// Connect replaces any earlier connection, builds the connection and its view, shows the view
    /// in the view control, then hands the connection to a new manager and starts connecting. The
    /// timer enabled at the end keeps retrying BeginConnect.
    /// </summary>
    public void Connect(TelvarenConnectionInfo connectInfo)
    {
      // Only disconnects when connect info is present, so the first Connect skips this.
      if (_connectInfo != null)
      {
        Disconnect();
      }

      _connectInfo = connectInfo;

      // The display name, the prefixed connect name and the credentials are copied from the
      // connect info, with an empty final argument.
      _systemConnectInfo = new TelvarenSystemConnectionInfo(
          _connectInfo.HostDisplayName,
          CNXISP_URL_PREFIX + _connectInfo.HostConnectName,
          _connectInfo.UserName, _connectInfo.Password, "");

      TelvarenConnectionString connectionStr = _connectInfo.ToConnectString();

      _connection = new TelvarenSystemConnection(
                  new TelvarenNamedItem(_connectInfo.HostConnectName, _connectInfo.HostDisplayName, _connectInfo.HostDisplayName), connectionStr);

      // The connection is set to reconnect by itself; the timer in this class also keeps calling
      // BeginConnect every interval.
      _connection.AutoReconnect = true;

      // These two subscriptions drive binding, unbinding and the display state for this
      // connection.
      _connection.ConnectedSystemChanged += new EventHandler(system_ConnectedSystemChanged);

      _connection.ConnectionStateChanged += new EventHandler(connection_ConnectionStateChanged);

      TelvarenSystemConnectionView connectionView = new TelvarenSystemConnectionView(_connection, true, false, true, TelvarenStatusLevelStyle.Textual);

      // The view shows the default view before it is put into the view control, and the handle
      // keeps it for SelectView and later disposal.
      connectionView.ShowView(TELVAREN_CONNECTION_VIEW_DEFAULT_VIEW);
      telvarenViewControl.View = connectionView;
      _displayedViewHandle.Set(connectionView);

      connectionView.Click += new EventHandler(connectionView_Click);

      _connectionManager = new TelvarenSystemConnectionManager();
      _connectionManager.StatusMessageChanged += new EventHandler(connectionManager_StatusMessageChanged);

      // The manager is given exactly one connection, the one built above.
      _connectionManager.Connections = new TelvarenSystemConnection[] { _connection };
      _connectionManager.BeginConnect(_connectInfo.UserName, _connectInfo.Password);

      // We've connected, so now kick off a timer that will make sure that we stay connected.
      _beginConnectTimer.Enabled = true;

      // Leave the status message and the connection state as-is - from here on, connection status
      // is displayed in the status label at the bottom and by displaying an X over any image displayed
      // while we're offline.
    }

    /// <summary>
    /// Forwards the manager's sender and arguments unchanged, whereas Disconnect raises the same
    /// event with this display as the sender.
    /// </summary>
    private void connectionManager_StatusMessageChanged(object sender, EventArgs e)
    {
      // There's new status information.  Let anyone who's interested know about it.
      if (StatusMessageChanged != null)
      {
        StatusMessageChanged(sender, e);
      }
    }

    /// <summary>
    /// Disconnect logs the operator off, stops the timer, disposes connection and manager,
    /// recomputes the state, then detaches and disposes the connection view. Errors are logged, not
    /// rethrown, and the steps after a failing one are skipped.
    /// </summary>
    public void Disconnect()
    {
      try
      {
        LogOffOperator();

        if (_beginConnectTimer != null)
        {
          _beginConnectTimer.Enabled = false;
        }

        // Done before SetDisplayState, so ConnectionState reads as disconnected and the state
        // moves to NotConnected, closing any open screens.
        DisposeConnection();

        SetDisplayState();
        if (_displayedViewHandle.Get() != null)
        {
          // The view needs to be disparented before the connection manager gets disposed to avoid UpdateView()
          // being called (with a null system) before the new connection is created.
          telvarenViewControl.View = null;
          telvarenViewControl.Refresh();

          _displayedViewHandle.Get().Dispose();
          _displayedViewHandle.Set(null);
        }

        // Cleared after the view work, so OperatorNeedsToLogOn returns false from here on.
        _connectInfo = null;
        _systemConnectInfo = null;

        // Raised so listeners read StatusMessage again, which is now "" because the manager is
        // gone.
        if (StatusMessageChanged != null)
        {
          StatusMessageChanged(this, EventArgs.Empty);
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("Disconnect", ex);
      }
    }

    /// <summary>
    /// Each field is cleared before its object is disposed, so any handler that reads the field
    /// while Dispose runs sees null instead of a disposed object.
    /// </summary>
    private void DisposeConnection()
    {
      if (_connection != null)
      {
        TelvarenSystemConnection tmpConn = _connection;

        _connection = null;

        tmpConn.Dispose();
      }

      if (_connectionManager != null)
      {
        TelvarenSystemConnectionManager tmpMgr = _connectionManager;

        _connectionManager = null;

        // The manager's connection list is emptied before the manager is disposed; the connection
        // itself was already disposed above.
        tmpMgr.Connections = null;
        tmpMgr.Dispose();
      }
    }

    /// <summary>
    /// Showing the filmstrip shrinks the view control by the filmstrip's height: Height 480 with a
    /// filmstrip of 80 gives a view 400 high; hiding it gives the full 480.
    /// </summary>
    public bool ShowFilmstrip
    {
      get
      {
        return _showFilmstrip;
      }

      set
      {
        if (_showFilmstrip != value)
        {
          _showFilmstrip = value;

          SuspendLayout();

          telvarenFilmstrip.Visible = value;

          telvarenFilmstrip.Enabled = value;

          if (value)
          {
            telvarenViewControl.Height = Height - telvarenFilmstrip.Height;
          }
          else
          {
            telvarenViewControl.Height = Height;
          }

          ResumeLayout();
        }
      }
    }

    /// <summary>
    /// Set only by SetDisplayState; the event fires only when the value actually changes.
    /// </summary>
    public bool ShowFilmstripEnabled
    {
      get
      {
        return _showFilmstripEnabled;
      }

      private set
      {
        if (_showFilmstripEnabled != value)
        {
          _showFilmstripEnabled = value;
          if (ShowFilmstripEnabledChanged != null)
          {
            ShowFilmstripEnabledChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler ShowFilmstripEnabledChanged;

    /// <summary>
    /// Showing the panel narrows both the view control and the filmstrip by the panel width: Width
    /// 640 with a panel of 160 gives 480 each; hiding it gives the full 640. ResumeLayout is in a
    /// finally block, so layout resumes even if a size change throws.
    /// </summary>
    public bool ShowStatusPanel
    {
      get
      {
        return _showStatusPanel;
      }

      set
      {
        if (_showStatusPanel != value)
        {
          _showStatusPanel = value;

          try
          {
            SuspendLayout();

            telvarenStatusPanel.Enabled = value;
            telvarenStatusPanel.Visible = value;

            // Reads Visible back after setting it.
            if (telvarenStatusPanel.Visible)
            {
              telvarenViewControl.Width = Width - telvarenStatusPanel.Width;

              telvarenFilmstrip.Width = Width - telvarenStatusPanel.Width;
            }
            else
            {
              telvarenViewControl.Width = Width;

              telvarenFilmstrip.Width = Width;
            }
          }
          finally
          {
            ResumeLayout();
          }

        }
      }
    }

    public bool ShowStatusPanelEnabled
    {
      get
      {
        return _showStatusPanelEnabled;
      }

      private set
      {
        if (_showStatusPanelEnabled != value)
        {
          _showStatusPanelEnabled = value;

          if (ShowStatusPanelEnabledChanged != null)
          {
            ShowStatusPanelEnabledChanged(this, EventArgs.Empty);
          }
        }
      }
    }


    public event EventHandler ShowStatusPanelEnabledChanged;

    /// <summary>
    /// Writing the controls also syncs the filmstrip's Save Images button, which is visible only
    /// when the SaveImages flag is set.
    /// </summary>
    public TelvarenOperatorControls OperatorControls
    {
      get
      {
        return telvarenStatusPanel.OperatorControls;
      }

      set
      {
        telvarenStatusPanel.OperatorControls = value;
        telvarenFilmstrip.SaveImagesVisible = ((telvarenStatusPanel.OperatorControls & TelvarenOperatorControls.SaveImages) != 0);
      }
    }
    /// <summary>
    /// Returns an empty array when there is no connected system or when the system has no view
    /// service, so callers can index the result without a null check.
    /// </summary>
    public ITelvarenNamedItem[] AvailableViews
    {
      get
      {
        if (_connection == null || _connection.ConnectedSystem == null)
        {
          return new TelvarenNamedItem[0];
        }

        TelvarenView.ITelvarenViewService viewService = (TelvarenView.ITelvarenViewService)_connection.ConnectedSystem.GetService(typeof(TelvarenView.ITelvarenViewService));

        if (viewService != null)
        {
          return viewService.AvailableViews;
        }
        else
        {
          return new TelvarenNamedItem[0];
        }
      }
    }

    public ITelvarenSystemInformation SystemInformation
    {
      get
      {
        if (_connection == null || _connection.ConnectedSystem == null)
        {
          return null;
        }

        return _connection.ConnectedSystem.SystemInformation;
      }
    }

    /// <summary>
    /// Errors from ShowView, for an unknown name or otherwise, are logged and swallowed.
    /// </summary>
    public void SelectView(string viewName)
    {
      try
      {
        _displayedViewHandle.Get().ShowView(viewName);
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("SelectView", ex);
      }

    }

    /// <summary>
    /// Selects by position in AvailableViews: with 3 views, index 0 to 2 shows that view's browse
    /// name, while 3 or -1 throws. With no connected system it throws; with no view service it
    /// returns with nothing changed.
    /// </summary>
    public void SelectView(int index)
    {
      if (_connection == null || _connection.ConnectedSystem == null)
      {
        throw new ArgumentOutOfRangeException();
      }

      TelvarenView.ITelvarenViewService viewService = (TelvarenView.ITelvarenViewService)_connection.ConnectedSystem.GetService(typeof(TelvarenView.ITelvarenViewService));
      if (viewService != null)
      {
        if (index >= 0 && index < viewService.AvailableViews.Length)
        {
          try
          {
            _displayedViewHandle.Get().ShowView(viewService.AvailableViews[index].BrowseName);
          }
          catch (Exception ex)
          {
            TelvarenApplication.LogCriticalException("SelectView", ex);
          }
        }
        else
        {
          throw new ArgumentOutOfRangeException();
        }
      }

    }

    #endregion // ITelvarenDisplayGui Members

    #region ITelvarenServiceProvider Members
    /// <summary>
    /// Checks in a fixed order: edit and logon go to the component default, settings storage to
    /// this display's own service, filmstrip GUI to the filmstrip, and zoom/pan to the current
    /// view; anything else goes to the base class and then to the connected system.
    /// </summary>
    protected override object InternalGetService(Type serviceType)
    {
      if (
      (serviceType == typeof(ITelvarenEditService)) || (serviceType == typeof(ITelvarenLogonService)))
      {
        return TelvarenComponentBase.GetDefaultService(this, serviceType);
      }
      else if (serviceType == typeof(ITelvarenSettingsStorageService))
      {
        return _telvarenSettingsFileService;
      }
      else if (serviceType == typeof(ITelvarenFilmstripGuiService))
      {
        return ((ITelvarenServiceProvider)telvarenFilmstrip).GetService(serviceType);
      }
      else if (serviceType == typeof(ITelvarenZoomPanViewControllerService) && telvarenViewControl.View != null && telvarenViewControl.View is ITelvarenServiceProvider)
      {
        return ((ITelvarenServiceProvider)telvarenViewControl.View).GetService(typeof(ITelvarenZoomPanViewControllerService));
      }

      object obj = base.InternalGetService(serviceType);

      if (obj != null)
      {
        return obj;
      }

      // Last resort; returns null when there is no connected system.
      if (_connection != null && _connection.ConnectedSystem != null)
      {
        return _connection.ConnectedSystem.GetService(serviceType);
      }

      return null;
    }

    /// <summary>
    /// Public entry point for ITelvarenServiceProvider; it just forwards to InternalGetService.
    /// </summary>
    public object GetService(Type service)
    {
      return InternalGetService(service);
    }

    #endregion ITelvarenServiceProvider Members
    #region ITelvarenEditService Members

    /// <summary>
    /// Routes the item to a screen by type and returns once one is shown; every other case reaches
    /// the CANCEL callback at the end. Views open the view edit screen, writable strings, numbers
    /// and option lists get their own screens, and other writable values get a plain text screen.
    /// </summary>
    public void BeginEdit(object item, TelvarenDialogResult buttons, String title, TelvarenScreenClosedHandler onClosed)
    {
      // NOTE - items that are TelvarenView are also ITelvarenDynamicValue objects.. need to test for it first...
      if (item is TelvarenView.ITelvarenView)
      {
        // open a window with the view...
        TelvarenViewEditScreen.Show(this, (TelvarenView.ITelvarenView)item, title, buttons, onClosed);
        return;
      }
      else if (item is ITelvarenDynamicValue)
      {
        ITelvarenDynamicValue val = (ITelvarenDynamicValue)item;
        if (val.IsWritable)
        {
          if (item is ITelvarenEditableString)
          {
            EditString((ITelvarenEditableString)item, onClosed);
            return;
          }
          else if (item is ITelvarenEditableNumber)
          {
            EditNumber((ITelvarenEditableNumber)item, onClosed);
            return;
          }
          else if (item is ITelvarenEditableOptionList)
          {
            EditOptionsList((ITelvarenEditableOptionList)item, onClosed);
            return;
          }
          else
          {
            // Values without an editable form are edited as their ToString text with an empty
            // prompt; a null text skips the screen and ends with CANCEL.
            ITelvarenEditableValue editVal = val as ITelvarenEditableValue;
            string editText = (editVal == null ? val.ToString() : editVal.GetEditableString());
            if (editText != null)
            {
              TelvarenTextEntryScreen.Show(this, (editVal == null ? "" : editVal.Prompt), editText, false, 0, null,
                delegate(TelvarenDialogResult rslt, string newText)
                {
                  // Only OK writes the text back here; LOGON is not accepted on this path, unlike
                  // in EditString.
                  if (rslt == TelvarenDialogResult.OK)
                  {
                    val.SetValue(newText);
                  }
                  if (onClosed != null)
                  {
                    onClosed(rslt);
                  }
                }
              );
              return;
            }
          }
        }
      }

      // Reached for read-only values, unknown item types and a null edit text, so the caller's
      // callback still runs once.
      if (onClosed != null)
      {
        onClosed(TelvarenDialogResult.CANCEL);
      }

    }

    /// <summary>
    /// Cancels the screen that BeginEdit would have opened for this type: editable strings and
    /// generic values both end in the text entry screen.
    /// </summary>
    public void CancelEdit(object item, TelvarenDialogResult result)
    {
      if (item is TelvarenView.ITelvarenView)
      {
        TelvarenViewEditScreen.Cancel(result);
      }
      else if (item is ITelvarenDynamicValue)
      {
        if (item is ITelvarenEditableNumber)
        {
          TelvarenNumericEntryScreen.Cancel(result);
        }
        else if (item is ITelvarenEditableOptionList)
        {
          TelvarenSelectOptionsScreen.Cancel(result);
        }
        else
        {
          TelvarenTextEntryScreen.Cancel(result);
        }
      }
    }

    /// <summary>
    /// True for the same items BeginEdit tries to edit, though BeginEdit can still end with CANCEL
    /// when a generic value gives null text.
    /// </summary>
    public bool CanEdit(object item)
    {
      return (item is TelvarenView.ITelvarenView) || (item is ITelvarenDynamicValue && ((ITelvarenDynamicValue)item).IsWritable);
    }

    private void EditString(ITelvarenEditableString str, TelvarenScreenClosedHandler onClosed)
    {
      // edit this string and assign the value back into the 
      string oldtext = str.GetEditableString();

      // A MaxLength of 0 is passed through unchanged and, in the check below, means no limit.
      TelvarenTextEntryScreen.Show(this, str.Prompt, oldtext, false, str.MaxLength, null,
            delegate(TelvarenDialogResult result, string newText)
            {
              if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.LOGON)
              {
                // The screen's result is cut to MaxLength before it is written: MaxLength 8 with
                // "ABCDEFGHIJ" stores "ABCDEFGH".
                if (str.MaxLength > 0 && newText.Length > str.MaxLength)
                {
                  newText = newText.Substring(0, str.MaxLength);
                }

                str.SetValue(newText);
              }

              if (onClosed != null)
              {
                onClosed(result);
              }
            });
    }

    private void EditNumber(ITelvarenEditableNumber number, TelvarenScreenClosedHandler onClosed)
    {
      // The current value, range, step and decimal places all come from the number, so the screen
      // works within its bounds.
      TelvarenNumericEntryScreen.Show(this, number.Value, number.Minimum, number.Maximum, number.StepSize,
      number.DecimalPlaces, null,
      delegate(TelvarenDialogResult result, double newValue)
      {
        if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.LOGON)
        {
          number.Value = newValue;
        }

        if (onClosed != null)
        {
          onClosed(result);
        }
      });
    }

    private void EditOptionsList(ITelvarenEditableOptionList choices, TelvarenScreenClosedHandler onClosed)
    {
      // Option lists are edited by index; the text passed back with the index is not used, and
      // only the index is written to Value.
      TelvarenSelectOptionsScreen.Show(this, choices.Value, choices.Options,
      delegate(TelvarenDialogResult result, int newValue, string str)
      {
        if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.LOGON)
        {
          choices.Value = newValue;
        }

        if (onClosed != null)
        {
          onClosed(result);
        }
      });
    }

    #endregion ITelvarenEditService Members

    #region ITelvarenLogonService Members

    /// <summary>
    /// When no logon is needed the callback gets true at once. Otherwise a password screen opens; a
    /// match logs the operator on, and the callback gets OperatorIsLoggedOn after OK or cancel
    /// alike.
    /// </summary>
    public void RequestAuthorization(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined)
    {
      if (OperatorNeedsToLogOn)
      {
        // pop up the logon screen...
        string sensorPassword = _connectInfo.Password;
        TelvarenTextEntryScreen.Show(this, Strings.EnterUserPassword, string.Empty, true, TELVAREN_MAX_SENSOR_PASSWORD_LEN, null,
          delegate(TelvarenDialogResult rslt, string pwd)
          {
            if (rslt == TelvarenDialogResult.OK)
            {
              if (pwd == sensorPassword)
              {
                // log the operator in...
                LogOnOperator();
              }
              else
              {
                TelvarenMessageBox.Show(this, Strings.OperatorAccessDenied, Strings.InvalidPassword,
                  MessageBoxButtons.OK, null);
              }
            }

            if (onAuthorizationDetermined != null)
            {
              onAuthorizationDetermined(OperatorIsLoggedOn);
            }
          }
        );
      }
      else
      {
        if (onAuthorizationDetermined != null)
        {
          onAuthorizationDetermined(true);
        }
      }
    }
    public bool OperatorNeedsToLogOn
    {
      get
      {
        // The default for the Telvaren1 tools has been that Admin access is required
        // to edit parameters.  Unless there is a password specified, it is assumed
        // to not be necessary (the function returns false).
        if (_connectInfo == null || string.IsNullOrEmpty(_connectInfo.Password))
        {
          return false;
        }

        return !OperatorIsLoggedOn;
      }
    }


    /// <summary>
    /// Each call raises OperatorLogonChanged, even if the operator was already on, and replaces the
    /// idle timer with a new one before arming it through RestartIdleTimer.
    /// </summary>
    private void LogOnOperator()
    {
      _bOperatorLoggedOn = true;

      if (OperatorLogonChanged != null)
      {
        OperatorLogonChanged(this, EventArgs.Empty);
      }

      if (_logoutTimer != null)
      {
        // The handler is removed before the old timer is disposed, so an old timer cannot log the
        // operator off.
        _logoutTimer.TimeoutExpired -= new EventHandler(_logoutTimer_TimeoutExpired);
        _logoutTimer.Dispose();
      }

      _logoutTimer = new TelvarenIdleTimer();
      _logoutTimer.TimeoutExpired += new EventHandler(_logoutTimer_TimeoutExpired);

      RestartIdleTimer();
    }

    /// <summary>
    /// On expiry the timer is disposed, the operator logged off and the field cleared; a later
    /// LogOnOperator creates a new timer.
    /// </summary>
    private void _logoutTimer_TimeoutExpired(object sender, EventArgs e)
    {
      try
      {
        if (_logoutTimer != null)
        {
          _logoutTimer.Dispose();
        }

        LogOffOperator();

        // give the NULL to the reference...
        _logoutTimer = null;
      }
      catch (Exception ex)
      {
        TelvarenTrace.TraceError(string.Concat("_logoutTimer_TimeoutExpired: ", ex.ToString()));
      }
    }

    /// <summary>
    /// Plain flag; LogOnOperator sets it, and LogOffOperator or the idle timeout clear it.
    /// </summary>
    public bool OperatorIsLoggedOn
    {
      get
      {
        return _bOperatorLoggedOn;
      }
    }

    /// <summary>
    /// Raises OperatorLogonChanged only when the flag actually changes, and leaves the idle timer
    /// running.
    /// </summary>
    public void LogOffOperator()
    {
      if (_bOperatorLoggedOn)
      {
        _bOperatorLoggedOn = false;

        if (OperatorLogonChanged != null)
        {
          OperatorLogonChanged(this, EventArgs.Empty);
        }
      }
    }

    public event EventHandler OperatorLogonChanged;

    #endregion // ITelvarenLogonService

    #region Private stuff

    /// <summary>
    /// Hands the connected system's services to this display and its child controls: screen
    /// container, system settings, tool result updates, results queue, filmstrip and status panel.
    /// Called again on each ServicesChanged while online, so every step must tolerate repeats.
    /// </summary>
    private void BindServices()
    {
      if (_connection == null)
      {
        return;
      }

      // Get the container service from the system...
      ITelvarenScreenContainerProvider screenContainerProvider = (ITelvarenScreenContainerProvider)_connection.ConnectedSystem.GetService(typeof(ITelvarenScreenContainerProvider));

      // Setting this display as the container lets the system open its screens inside this
      // control.
      if (screenContainerProvider != null)
      {
        screenContainerProvider.ScreenContainer = this;
      }

      ITelvarenSystemSettingsService systemSettingsService = (ITelvarenSystemSettingsService)_connection.ConnectedSystem.GetService(typeof(ITelvarenSystemSettingsService));
      // Get the system settings so things like the image save directory will be correct
      if (systemSettingsService != null)
      {
        systemSettingsService.LoadSystemSettings();
      }

      // Turn on updates, which are turned off when tool results disconnect.
      ITelvarenToolResultService toolResultService = (ITelvarenToolResultService)_connection.ConnectedSystem.GetService(typeof(ITelvarenToolResultService));
      if (toolResultService != null)
      {
        // A failure to turn on updates is traced and binding carries on with the queue and panels.
        try
        {
          toolResultService.AcceptUpdate();
          toolResultService.UpdateInterval = 0;
        }
        catch (Exception ex)
        {
          TelvarenTrace.TraceError(string.Concat("BindServices AcceptUpdate: ", ex.Message));
        }
      }





      _qService = (ITelvarenResultsQueueService)_connection.ConnectedSystem.GetService(typeof(ITelvarenResultsQueueService));

      if (_qService != null)
      {
        // Removed before it is added, so repeated binds to the same queue keep one subscription.
        _qService.FrozenChanged -= new EventHandler(qService_FrozenChanged);
        _qService.FrozenChanged += new EventHandler(qService_FrozenChanged);
      }

      // Assigned even when null, which clears the filmstrip's queue when the system has no queue
      // service.
      telvarenFilmstrip.ResultsQueue = _qService;

      TelvarenSystemConnectionView connView = _displayedViewHandle.Get();

      // The status panel gets this display and the current connection view; UnbindAllServices
      // later clears both.
      telvarenStatusPanel.SetContainerAndView(this, connView);

      // Make this advertisement last, since GetService might be called as a result, and
      // it depends on this class being fully set with its new state.
      if (ServicesChanged != null)
      {
        ServicesChanged(this, EventArgs.Empty);
      }

    }

    /// <summary>
    /// Clicks on the connection view are re-raised as this control's Click.
    /// </summary>
    private void connectionView_Click(object sender, EventArgs e)
    {
      OnClick(e);
    }

    /// <summary>
    /// A freeze or unfreeze of the queue enables or disables the view control through
    /// UpdateViewControl; errors are logged, not rethrown.
    /// </summary>
    private void qService_FrozenChanged(object sender, EventArgs e)
    {
      try
      {
        UpdateViewControl();
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("qService_FrozenChanged", ex);
      }
    }

    /// <summary>
    /// The view control is enabled only with a connected system, a queue that is absent or not
    /// frozen, and a state other than Editing; for example, a frozen queue while Normal disables
    /// it.
    /// </summary>
    private void UpdateViewControl()
    {
      if (_connection != null && _connection.ConnectedSystem != null)
      {
        telvarenViewControl.Enabled = ((_qService == null || !_qService.IsFrozen) && _displayState != TelvarenDisplayState.Editing);

        // no need to do anything with the view in demand mode... the window title bar goes red but the view
        // still works as we hope
      }
      else
      {
        telvarenViewControl.Enabled = false;
      }
    }

    /// <summary>
    /// Reverses the queue and status panel parts of BindServices; Dispose passes false, and a lost
    /// system passes true so listeners query GetService again.
    /// </summary>
    private void UnbindAllServices(bool raiseServicesChanged)
    {
      if (_qService != null)
      {
        _qService.FrozenChanged -= new EventHandler(qService_FrozenChanged);
        _qService = null;
        telvarenFilmstrip.ResultsQueue = null;
      }

      telvarenStatusPanel.SetContainerAndView(null, null);

      if (raiseServicesChanged && ServicesChanged != null)
      {
        ServicesChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// When a system appears, this subscribes to its ServicesChanged, logs the operator on and
    /// binds its services; when the system goes away, everything is unbound and ServicesChanged is
    /// raised.
    /// </summary>
    private void system_ConnectedSystemChanged(object sender, EventArgs e)
    {
      try
      {
        if (_connection != null && _connection.ConnectedSystem != null)
        {
          // Subscribed each time a non-null system is reported, so later service changes on that
          // system lead to BindServices.
          _connection.ConnectedSystem.ServicesChanged += new EventHandler(ConnectedSystem_ServicesChanged);

          // log the operator on, if needed...
          LogOnOperator();

          BindServices();
        }
        else
        {
          UnbindAllServices(true);
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("system_ConnectedSystemChanged", ex);
      }
    }

    /// <summary>
    /// Rebinds only while online; changes that arrive while offline are ignored until the next
    /// bind.
    /// </summary>
    private void ConnectedSystem_ServicesChanged(object sender, EventArgs e)
    {
      try
      {
        if (ConnectionState == TelvarenConnectionState.Online)
        {
          BindServices();
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("ConnectedSystem_ServicesChanged", ex);
      }
    }

    /// <summary>
    /// The display state is recomputed first, so listeners see the new DisplayState when
    /// ConnectionStateChanged is raised, whatever the new state is.
    /// </summary>
    private void connection_ConnectionStateChanged(object sender, EventArgs e)
    {
      try
      {
        SetDisplayState();

        if (ConnectionState == TelvarenConnectionState.Online)
        {

          if (ConnectionStateChanged != null)
          {
            ConnectionStateChanged(this, EventArgs.Empty);
          }

        }
        else
        {
          // status has gone to communication error, so just report the error...

          if (ConnectionStateChanged != null)
          {
            ConnectionStateChanged(this, EventArgs.Empty);
          }
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("connection_ConnectionStateChanged", ex);
      }
    }

    /// <summary>
    /// Retries BeginConnect on each tick while connect info is set; the flag skips a tick that
    /// overlaps a running call, and the finally block clears it even if BeginConnect throws.
    /// </summary>
    private void BeginConnectTimer_Tick(object sender, EventArgs e)
    {
      try
      {
        if (!_inBeginConnectTick && _connectInfo != null)
        {
          _inBeginConnectTick = true;

          try
          {
            if (_connectionManager != null)
            {
              _connectionManager.BeginConnect(_connectInfo.UserName, _connectInfo.Password);
            }
          }
          finally
          {
            _inBeginConnectTick = false;
          }
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("BeginConnectTimer_Tick", ex);
      }
    }

    /// <summary>
    /// Static, so one settings path is shared by all TelvarenDisplay instances in the process.
    /// </summary>
    private static string _sApplicationSettingsPath = null;

    // This specifies where telvarenDisplay will save and restore its application-wide settings (things
    // that are independent of any particular sensor).
    public static string ApplicationSettingsPath
    {
      get
      {
        // The settings path defaults to "/DiskOnChip" on first read; set it before the first
        // TelvarenDisplay is built, as the constructor reads it.
        if (_sApplicationSettingsPath == null)
        {
          _sApplicationSettingsPath = @"/DiskOnChip";
        }

        return _sApplicationSettingsPath;
      }

      set
      {
        _sApplicationSettingsPath = value;
      }
    }

    #endregion Private stuff

    // SaveImages
    private void telvarenFilmstrip_SaveImagesClicked(object sender, EventArgs e)
    {
      // Saving needs a connected system whose results queue is frozen; otherwise the click does
      // nothing. Any open save connection is closed first, then the image name comes from a prompt
      // when no file name is set, or straight from the saver.
      try
      {
        if (_connection != null && _connection.ConnectedSystem != null)
        {
          ITelvarenSystem system = _connection.ConnectedSystem;

          if (system == null)
          {
            return;
          }

          ITelvarenResultsQueueService rqService = (ITelvarenResultsQueueService)system.GetService(typeof(ITelvarenResultsQueueService));

          // don't do anything if the queue is not frozen
          if (rqService == null || !rqService.IsFrozen)
          {
            return;
          }

          // close any currently opened connection
          if (_imageSaver != null)
          {
            _imageSaver.CloseSaveImageConnection();
          }

          // The default name from the saver is both the text offered in the prompt and the name
          // used when a file name is already set.
          string imageSetName = _imageSaver.GetImageSetName(ImageSaveSettings);

          // An empty file name means the user is asked; the prompt wording depends on whether all
          // images or one image are saved.
          if (_imageSaveSettings.FileName.Length == 0)
          {
            // Let the user enter the name of the file
            string prompt = (ImageSaveSettings.SaveAllImages) ? Strings.EnterANameForTheImageSet : Strings.EnterANameForTheImage;

            TelvarenTextEntryScreen.Show(this, prompt, imageSetName, false, 0,
                new TelvarenTextEntryScreen.Validator(EnterImageNameScreen_Validator),
                new TelvarenTextEntryScreen.EditCompletedHandler(EnterImageNameScreen_EditCompleted));
          }
          else
          {
            // Use the file name we already have
            EnterImageNameScreen_EditCompleted(TelvarenDialogResult.OK, imageSetName);
          }
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("resultsQueue_SaveImagesClicked", ex);
      }

    }

    // Determine if the image name is valid (does not contain bad chars, etc...)
    private string EnterImageNameScreen_Validator(string imageName)
    {
      // Check for ".." in the file name...
      if (imageName.IndexOf("..") != -1)
      {
        // A name containing "..", such as "..\img", is rejected before any other check, and the
        // error string is returned to the text entry screen.
        return (Strings.ImageNameReferencesParentFolder);
      }

      // Check for other stuff, like separators...
      foreach (char ch in System.IO.Path.GetInvalidPathChars())
      {
        // The first invalid path character found gives the error text; returning null means the
        // name passed every check.
        if (imageName.IndexOf(ch) != -1)
        {
          return (Strings.ImageNameContainsInvalidChars);
        }
      }

      // It's all good...
      return (null);
    }

    // User is done with EnterImageNameScreen
    private void EnterImageNameScreen_EditCompleted(TelvarenDialogResult dlgResult, string requestedImageName)
    {
      // On OK the whole display is disabled while the queued images are saved and re-enabled in
      // the finally block, even if the save throws; on any other result the save connection is
      // closed.
      if (dlgResult == TelvarenDialogResult.OK)
      {
        try
        {
          // Get the image here...

          EnableControls(false);

          // Note: We made it to this point,which means we just left the LiveImage screen.
          // A snapshot will happen next screen repaint.

          // Get the current system
          ITelvarenSystem system = _connection.ConnectedSystem;

          // Saves using the shared save settings and the accepted name, against the system
          // connected at this moment.
          _imageSaver.SaveQueuedImages(system, _imageSaveSettings, requestedImageName);
        }
        finally
        {
          EnableControls(true);
        }
      }
      else
      {
        // user canceled - need to close any thing left open...
        if (_imageSaver != null)
        {
          _imageSaver.CloseSaveImageConnection();
        }

      }
    }

    /// <summary>
    /// Sets Enabled on the whole display, so the view control, filmstrip and status panel are
    /// blocked with it during a save.
    /// </summary>
    private void EnableControls(bool enable)
    {
      Enabled = enable;
    }
  }
}
