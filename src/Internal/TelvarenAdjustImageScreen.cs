/*
 * Shows the live image from one or more connected systems and lets an operator toggle live
 * acquisition for focusing, open a zoom/pan screen and rotate the image. At construction each
 * system's zoom/pan and flip/rotate settings are captured, keyed by address. OK captures them
 * again and asks each system to save its settings. On close the captured values are written back
 * and applied, so closing without OK restores the values from construction. BindServices runs at
 * construction and whenever the system group's services change: it stacks the visible buttons top
 * to bottom, rebuilds the display view and collects the view controllers that the rotate buttons
 * drive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Components.Internal
{
	internal class TelvarenAdjustImageScreen : TelvarenScreen
	{
		/// <summary>
		/// InitializeComponent must run first because the layout metrics below are read from the
		/// designer positions of the buttons.
		/// </summary>
		public TelvarenAdjustImageScreen() : base()
		{
			this.InitializeComponent();

			//Do not want transition in or out
			this.QuickTransition = true;

			// OK runs CopySettings(true) through the presenter. Cancel gets no handler, so
			// reverting relies entirely on OnClosed.
			this._closePresenter = new TelvarenOKCancelPresenter(this, this.btnOK, this.btnCancel, new System.ComponentModel.CancelEventHandler(this.btnOK_Click), null);
			_controlStartingY = btnFocus.Top; //record distance from top of screen to first control
			// Example: if btnFocus spans Top 10 to Bottom 60 and btnZoomPan starts at 70, the gap
			// is 10 and each visible button is placed 10 below the previous one.
			_controlGap = btnZoomPan.Top - btnFocus.Bottom; //record gap between adjacent controls to use when arranging visible controls 
		}

		public TelvarenAdjustImageScreen(TelvarenSystemConnection[] activeConnections, TelvarenOperatorControls operatorControls, TelvarenImageQuality liveImageQuality, TelvarenStatusLevelStyle statusLevelStyle)
			: this()
		{
			this._operatorControls = operatorControls;
			this._activeConnections = activeConnections;
			this._liveImageQuality = liveImageQuality;
			this._statusLevelStyle = statusLevelStyle;
			// Connections must be added to the group before BindServices, which returns early when
			// the group has no connections.
			_systemGroup.StatusIconStyle = statusLevelStyle;
			_systemGroup.ClearConnections();
			_systemGroup.AddConnections(this._activeConnections);
			// Later service changes rebind the buttons and the view through
			// SystemGroup_ServicesChanged.
			_systemGroup.ServicesChanged += new EventHandler(this.SystemGroup_ServicesChanged);
			this.BindServices();

			//Copy Settings
			this.CopySettings(false);
		}

		#region Member Variables
		private TelvarenSystemConnection[] _activeConnections;
		/// <summary>
		/// BindServices, QueryOnlineChange and SetFocus look up services on this group as a whole.
		/// CopySettings and OnClosed instead ask each connected system individually.
		/// </summary>
		private TelvarenSystemGroup _systemGroup = new TelvarenSystemGroup(new TelvarenSystemInformation("telvaren-systemgroup://AllSystems", null, "", "", "", "AllSystems", "AllSensors", null, "", null));
		private List<TelvarenSystemConnectionView> _connectionViews = new List<TelvarenSystemConnectionView>();
		/// <summary>
		/// Filled by BindServices with the zoom/pan view controller of each connection view, in
		/// view order. Both rotate buttons call every entry.
		/// </summary>
		private ITelvarenZoomPanViewControllerService[] _flipRotateControllers;
		private ITelvarenLiveAcquisitionService _liveAcquisitionService;
		int _controlStartingY;
		int _controlGap;
		/// <summary>
		/// Keyed by the system address string. CopySettings fills it and OnClosed reads it; the
		/// flip/rotate map below follows the same rule.
		/// </summary>
		private Dictionary<string, TelvarenZoomPanSettings> _ZoomPanSettings = new Dictionary<string, TelvarenZoomPanSettings>();
		private Dictionary<string, TelvarenFlipRotateSettings> _FlipRotateSettings = new Dictionary<string, TelvarenFlipRotateSettings>();
		private TelvarenOKCancelPresenter _closePresenter;
		private TelvarenOperatorControls _operatorControls;

		private TelvarenImageQuality _liveImageQuality;
		private TelvarenStatusLevelStyle _statusLevelStyle;
		#endregion

		#region ITelvarenScreen
		/// <summary>
		/// A system with no captured entry, for example because its service was missing at capture
		/// time, is left unchanged. The per-system try block keeps one failing system from stopping
		/// the restore of the rest.
		/// </summary>
		protected override void OnClosed()
		{
			// Restore the zoom/pan settings
			foreach (TelvarenSystemConnection sysconn in this._systemGroup.Connections)
			{
				try
				{
					ITelvarenSystem system = sysconn.ConnectedSystem;
					if (system != null)
					{
						ITelvarenZoomPanSettingsService zoomPanSettingsService = system.GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
						if (zoomPanSettingsService != null)
						{
							TelvarenZoomPanSettings telvarenZoomPanSettings = null;
							if (this._ZoomPanSettings.TryGetValue(system.SystemInformation.Address.ToString(), out telvarenZoomPanSettings))
							{
								zoomPanSettingsService.SetZoomPanSettings(telvarenZoomPanSettings.ROISize, telvarenZoomPanSettings.Offset, telvarenZoomPanSettings.ZoomMode);
								zoomPanSettingsService.RaiseApplyZoomPanSettings();
							}
						}
						ITelvarenFlipRotateSettingsService flipRotateSettingsService = system.GetService(typeof(ITelvarenFlipRotateSettingsService)) as ITelvarenFlipRotateSettingsService;
						if (flipRotateSettingsService != null)
						{
							TelvarenFlipRotateSettings telvarenFlipRotateSettings = null;
							if (this._FlipRotateSettings.TryGetValue(system.SystemInformation.Address.ToString(), out telvarenFlipRotateSettings))
							{
								flipRotateSettingsService.SetFlipAndRotate(telvarenFlipRotateSettings.Flip, telvarenFlipRotateSettings.Rotates);
								flipRotateSettingsService.RaiseApplyFlipRotateSettings();
							}
						}
					}
				}
				catch (Exception) // Silently Fail. Don't care about system saving at this point
				{
				}
			}

			// Turns live acquisition off and sets quality back to Final. With false,
			// QueryOnlineChange is never consulted, so no prompt appears on close.
			this.SetFocus(false);
			base.OnClosed();
		}

		/// <summary>
		/// Dispose unsubscribes both handlers before dropping references. Setting _systemGroup to
		/// null makes later BindServices and SetFocus calls do nothing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_liveAcquisitionService != null)
				{
					_liveAcquisitionService.LiveAcquisitionPossibleChanged -= new EventHandler(LiveAcquisitionService_LiveAcquisitionPossibleChanged);
					_liveAcquisitionService = null;
				}

				if (_systemGroup != null)
				{
					_systemGroup.ServicesChanged -= new EventHandler(SystemGroup_ServicesChanged);
					_systemGroup.ClearConnections();
					_systemGroup = null;
				}

				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Private Methods
		private void SystemGroup_ServicesChanged(object sender, EventArgs e)
		{
			BindServices();
		}

		private void BindServices()
		{
			int nextControlY = _controlStartingY;
			// An early return leaves the buttons, view and controllers as they were.
			if (_systemGroup == null || _systemGroup.Connections.Length == 0) return;

			// The old subscription is removed before looking up the service again, so repeated
			// rebinds don't stack handlers.
			if (_liveAcquisitionService != null)
			{
				_liveAcquisitionService.LiveAcquisitionPossibleChanged -= new EventHandler(LiveAcquisitionService_LiveAcquisitionPossibleChanged);
				_liveAcquisitionService = null;
			}

			if ((_operatorControls & TelvarenOperatorControls.Focus) != 0)
			{
				_liveAcquisitionService = (ITelvarenLiveAcquisitionService)_systemGroup.GetService(typeof(ITelvarenLiveAcquisitionService));
			}

			if (_liveAcquisitionService != null)
			{
				_liveAcquisitionService.LiveAcquisitionPossibleChanged += new EventHandler(LiveAcquisitionService_LiveAcquisitionPossibleChanged);
				btnFocus.Visible = true;
				btnFocus.Enabled = _liveAcquisitionService.LiveAcquisitionPossible;
				// Reapplies the current latch state to the newly bound service. On the first bind
				// the latch is false, so live acquisition is turned off.
				this.SetFocus(btnFocus.Latched);
				nextControlY = btnFocus.Bottom + _controlGap;
			}
			else
			{
				// A hidden focus button takes no space, so the next visible button starts at
				// _controlStartingY.
				btnFocus.Enabled = btnFocus.Latched = btnFocus.Visible = false;
			}

			// A null connection array counts as a single system. Zoom/pan and rotate are offered
			// only in that case, and also need their operator-control flags.
			bool isSingleSystem = _activeConnections == null || _activeConnections.Length == 1;

			if (isSingleSystem && (_operatorControls & TelvarenOperatorControls.PanZoom) != 0)
			{
				this.btnZoomPan.Enabled = btnZoomPan.Visible = true;
				this.btnZoomPan.Top = nextControlY;
				nextControlY = this.btnZoomPan.Bottom + _controlGap;
			}
			else
			{
				this.btnZoomPan.Enabled = btnZoomPan.Visible = false;
			}

			if (isSingleSystem && (_operatorControls & TelvarenOperatorControls.Rotate) != 0)
			{
				this.btnRotateCW.Enabled = btnRotateCW.Visible = true;
				this.btnRotateCW.Top = nextControlY;
				this.btnRotateCCW.Enabled = btnRotateCCW.Visible = true;
				// Both rotate buttons share one row, so only one gap is added after them.
				this.btnRotateCCW.Top = nextControlY;
				nextControlY = this.btnRotateCW.Bottom + _controlGap;
			}
			else
			{
				this.btnRotateCW.Enabled = btnRotateCW.Visible = false;
				this.btnRotateCCW.Enabled = btnRotateCCW.Visible = false;
			}

			_connectionViews.Clear();
			_flipRotateControllers = null;

			// With more than one connection the view is created with the "ImageOnly" name; with
			// one it is created with null.
			telvarenDisplay.View = _systemGroup.CreateView((_systemGroup.Connections.Length > 1) ? "ImageOnly" : null);
			// Leaf connection views must be collected before the controller array is built below,
			// since the list was cleared above.
			this.AggregateConnectionViews(telvarenDisplay.View);
			this.DisableViewControls(telvarenDisplay.View);

			ArrayList flipRotateControllers = new ArrayList();
			for (int i = 0; i < _connectionViews.Count; i++)
			{
				flipRotateControllers.Add((ITelvarenZoomPanViewControllerService)this._connectionViews[i].GetService(typeof(ITelvarenZoomPanViewControllerService)));
			}
			_flipRotateControllers = (ITelvarenZoomPanViewControllerService[])flipRotateControllers.ToArray(typeof(ITelvarenZoomPanViewControllerService));
		}

		/// <summary>
		/// Keeps the focus button's enabled state in step with the service. Exceptions are logged
		/// rather than thrown to the event source.
		/// </summary>
		private void LiveAcquisitionService_LiveAcquisitionPossibleChanged(object sender, EventArgs e)
		{
			try
			{
				btnFocus.Enabled = _liveAcquisitionService != null && _liveAcquisitionService.LiveAcquisitionPossible;
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("LiveAcquisitionService_LiveAcquisitionPossibleChanged", ex);
			}
		}

		/// <summary>
		/// Walks aggregate views depth first and collects only the connection views, in order.
		/// Other view types are ignored.
		/// </summary>
		private void AggregateConnectionViews(ITelvarenView view)
		{
			if (view is TelvarenSystemConnectionView)
			{
				_connectionViews.Add((TelvarenSystemConnectionView)view);
			}
			else if (view is TelvarenAggregateView)
			{
				foreach (ITelvarenView childView in ((TelvarenAggregateView)view).GetViews())
				{
					AggregateConnectionViews(childView);
				}
			}
			return;
		}

		/// <summary>
		/// Returns whether this view or any descendant stays enabled. A zoom/pan view keeps its
		/// state; an aggregate stays enabled only if some child stays enabled; any other enabled
		/// view is disabled. A view that is already disabled returns false without visiting its
		/// children. Example: an aggregate holding a zoom/pan view and one other view disables the
		/// other view but stays enabled itself.
		/// </summary>
		private bool DisableViewControls(ITelvarenView view)
		{
			bool adjustEnabled = view.Enabled;
			if (adjustEnabled)
			{
				if (!(view is TelvarenZoomPanView))
				{
					adjustEnabled = false;
					if (view is TelvarenAggregateView)
					{
						foreach (ITelvarenView childView in ((TelvarenAggregateView)view).GetViews())
						{
							adjustEnabled |= DisableViewControls(childView);
						}
					}
				}
				view.Enabled = adjustEnabled;
			}
			return adjustEnabled;
		}

		/// <summary>
		/// Returns true when it has shown the prompt, because the group is online (SoftOnline not
		/// False). The caller then stops, and the change happens in the callback: Yes takes the
		/// group offline and calls SetFocus(true) again, which now passes this check, while No
		/// clears the latch. Returns false when no prompt is needed, so the caller proceeds at
		/// once.
		/// </summary>
		private bool QueryOnlineChange()
		{
			ITelvarenLiveAcquisitionService liveAcqService = (ITelvarenLiveAcquisitionService)_systemGroup.GetService(typeof(ITelvarenLiveAcquisitionService));
			if (liveAcqService != null)
			{
				ITelvarenOnlineOfflineService onlineService = (ITelvarenOnlineOfflineService)_systemGroup.GetService(typeof(ITelvarenOnlineOfflineService));
				if (onlineService != null && onlineService.SoftOnline != TelvarenCondition.False)
				{
					TelvarenMessageBox.Show(this,
						TelvarenApplication.Configuration.UseRunModeTerminology ? Strings.TakingSensorsProgramMode : Strings.TakingSensorsOffline,
						Strings.AreYouSure, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result)
							{
								if (result == TelvarenDialogResult.Yes)
								{
									try
									{
										onlineService.SoftOnline = TelvarenCondition.False;
										this.SetFocus(true);
									}
									catch (Exception ex)
									{
										TelvarenTrace.TraceError("Setting SoftOnline: " + ex.Message);
									}
								}
								else
								{
									this.btnFocus.Latched = false;
								}
							});

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Captures the current values again so OnClosed writes back the new ones instead of the
		/// originals, and saves each system's settings.
		/// </summary>
		private void btnOK_Click(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CopySettings(true);
		}

		/// <summary>
		/// True turns live acquisition on with _liveImageQuality; false turns it off with Final
		/// quality. Nothing changes when the service is missing or LiveAcquisitionEnabled is false.
		/// Failures are traced rather than thrown.
		/// </summary>
		private void SetFocus(bool condition)
		{
			if (_systemGroup != null)
			{
				//If Online - Prompt user, don't change settings.
				if (condition && QueryOnlineChange())
				{
					return;
				}

				//Change LiveAcquisition and ImageQuality
				if (_liveAcquisitionService != null && _liveAcquisitionService.LiveAcquisitionEnabled)
				{
					try
					{
						_liveAcquisitionService.LiveAcquisition = condition ? TelvarenCondition.True : TelvarenCondition.False;
						ITelvarenImageConfigureService imageConfigureService = (ITelvarenImageConfigureService)_systemGroup.GetService(typeof(ITelvarenImageConfigureService));
						if (imageConfigureService != null)
						{
							TelvarenImageConfiguration configuration = imageConfigureService.ImageConfiguration;
							configuration.ImageQuality = condition ? this._liveImageQuality : TelvarenImageQuality.Final;
							// The configuration is read, changed and then assigned back as a
							// whole, so the assignment is what hands the new quality to the
							// service.
							imageConfigureService.ImageConfiguration = configuration;
						}
					}
					catch (Exception ex)
					{
						TelvarenTrace.TraceError("Exception setting LiveAcquisition: " + ex.Message);
					}
				}
			}
		}

		private void btnFocus_Click(object sender, EventArgs e)
		{
			try
			{
				// The latch flips first so SetFocus gets the new state. If the offline prompt is
				// declined, its callback clears the latch again.
				btnFocus.Latched = !btnFocus.Latched;
				this.SetFocus(btnFocus.Latched);
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnFocus_ValueChanged", ex);
			}
		}

		private void btnZoomPan_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens only for exactly one connection, the same condition under which
				// BindServices shows this button for a non-null array. The screen's result is
				// ignored.
				if (this._activeConnections.Length == 1)
				{
					TelvarenZoomPanScreen zoomPanScreen = new TelvarenZoomPanScreen(this._activeConnections, this._statusLevelStyle);
					this.ScreenContainer.ShowScreen(zoomPanScreen,
						delegate(TelvarenDialogResult result)
						{
							return;
						});
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnZoomPan_Click", ex);
			}

		}

		private void btnRotateCW_Click(object sender, EventArgs e)
		{
			try
			{
				if (this._flipRotateControllers != null)
				{
					// Rotation is applied to every collected controller, one quarter turn each.
					for (int i = 0; i < this._flipRotateControllers.Length; i++)
					{
						this._flipRotateControllers[i].RotateClockwise();
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnRotateCW_Click", ex);
			}
		}

		private void btnRotateCCW_Click(object sender, EventArgs e)
		{
			try
			{
				if (this._flipRotateControllers != null)
				{
					for (int i = 0; i < this._flipRotateControllers.Length; i++)
					{
						this._flipRotateControllers[i].RotateCounterClockwise();
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnRotateCCW_Click", ex);
			}
		}

		/// <summary>
		/// Both maps are cleared first, so each call replaces the earlier capture. If a step fails
		/// for one system, that system's remaining steps, including its save, are skipped, and the
		/// loop moves on to the next system. A repeated address makes Add throw and is handled the
		/// same way.
		/// </summary>
		private void CopySettings(bool save)
		{
			this._ZoomPanSettings.Clear();
			this._FlipRotateSettings.Clear();

			// Store the zoom/pan settings
			foreach (TelvarenSystemConnection sysconn in this._systemGroup.Connections)
			{
				try
				{
					ITelvarenSystem system = sysconn.ConnectedSystem;
					if (system != null)
					{
						ITelvarenZoomPanSettingsService zoomPanSettingsService = system.GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
						if (zoomPanSettingsService != null)
						{
							string address = system.SystemInformation.Address.ToString();
							TelvarenZoomPanSettings telvarenZoomPanSettings = new TelvarenZoomPanSettings(address, zoomPanSettingsService);
							this._ZoomPanSettings.Add(address, telvarenZoomPanSettings);
						}
						ITelvarenFlipRotateSettingsService flipRotateSettingsService = system.GetService(typeof(ITelvarenFlipRotateSettingsService)) as ITelvarenFlipRotateSettingsService;
						if (flipRotateSettingsService != null)
						{
							string address = system.SystemInformation.Address.ToString();
							// The angle is stored as whole quarter turns by integer division. For
							// example, 270 becomes 3, which OnClosed passes back as Rotates.
							TelvarenFlipRotateSettings telvarenFlipRotateSettings = new TelvarenFlipRotateSettings(address, flipRotateSettingsService.Flip, flipRotateSettingsService.RotateAngle / 90);
							this._FlipRotateSettings.Add(address, telvarenFlipRotateSettings);
						}

						if (save)
						{
							ITelvarenSystemSettingsService settingsService = (ITelvarenSystemSettingsService)system.GetService(typeof(ITelvarenSystemSettingsService));
							if (settingsService != null)
							{
								settingsService.SaveSystemSettings();
							}
						}
					}
				}
				catch (Exception) // Silently Fail. Don't care about system saving at this point
				{
				}
			}
		}
		#endregion

		#region Components

		/// <summary>
		/// Button positions come from the resource file, so _controlStartingY and _controlGap
		/// depend on the values applied here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenAdjustImageScreen));
			this.btnOK = new Cognex.Telvaren.Controls.TelvarenButton();
			this.telvarenDisplay = new Cognex.Telvaren.Controls.TelvarenViewControl();
			this.btnZoomPan = new Cognex.Telvaren.Controls.TelvarenButton();
			this.lblPanelTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.btnFocus = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnRotateCW = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnRotateCCW = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnOK.TelvarenDisabledImage = null;
			this.btnOK.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnOK.DisabledImage = null;
			this.btnOK.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnOK.Image = global::Cognex.Telvaren.Components.Properties.Resources.CheckMark;
			this.btnOK.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandLeftAndRight | Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandTopAndBottom;
			this.btnOK.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnOK.Latched = false;
			this.btnOK.Name = "btnOK";
			this.btnOK.Pushed = false;
			this.btnOK.PushedBackgroundImage = null;
			this.btnOK.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnOK.TextDecoration.DropShadow = true;
			// 
			// telvarenDisplay
			// 
			resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
			this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
			this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
			this.telvarenDisplay.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandLeftAndRight | Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandTopAndBottom;
			this.telvarenDisplay.Name = "telvarenDisplay";
			this.telvarenDisplay.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			// 
			// btnZoomPan
			// 
			resources.ApplyResources(this.btnZoomPan, "btnZoomPan");
			this.btnZoomPan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnZoomPan.TelvarenDisabledImage = null;
			this.btnZoomPan.DisabledImage = null;
			this.btnZoomPan.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnZoomPan.Image = global::Cognex.Telvaren.Components.Properties.Resources.Zoom;
			this.btnZoomPan.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandLeftAndRight | Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandTopAndBottom;
			this.btnZoomPan.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnZoomPan.Latched = false;
			this.btnZoomPan.Name = "btnZoomPan";
			this.btnZoomPan.Pushed = false;
			this.btnZoomPan.PushedBackgroundImage = null;
			this.btnZoomPan.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnZoomPan.TextDecoration.DropShadow = true;
			this.btnZoomPan.Click += new System.EventHandler(this.btnZoomPan_Click);
			// 
			// lblPanelTitle
			// 
			resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
			this.lblPanelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
			this.lblPanelTitle.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
			this.lblPanelTitle.Border.Inset = true;
			this.lblPanelTitle.Border.Margin = 0;
			this.lblPanelTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangular;
			this.lblPanelTitle.Border.Size = 0;
			this.lblPanelTitle.TelvarenImage = null;
			this.lblPanelTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblPanelTitle.Image = null;
			this.lblPanelTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandLeftAndRight | Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandTopAndBottom;
			this.lblPanelTitle.Name = "lblPanelTitle";
			this.lblPanelTitle.TabStop = false;
			this.lblPanelTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.lblPanelTitle.TextDecoration.DropShadow = true;
			// 
			// btnFocus
			// 
			resources.ApplyResources(this.btnFocus, "btnFocus");
			this.btnFocus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnFocus.TelvarenDisabledImage = null;
			this.btnFocus.DisabledImage = null;
			this.btnFocus.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnFocus.Image = global::Cognex.Telvaren.Components.Properties.Resources.LiveAcquisition_32x32;
			this.btnFocus.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandLeftAndRight | Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandTopAndBottom;
			this.btnFocus.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
			this.btnFocus.Latched = false;
			this.btnFocus.Name = "btnFocus";
			this.btnFocus.Pushed = false;
			this.btnFocus.PushedBackgroundImage = null;
			this.btnFocus.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnFocus.TextDecoration.DropShadow = true;
			this.btnFocus.Click += new System.EventHandler(this.btnFocus_Click);
			// 
			// btnRotateCW
			// 
			resources.ApplyResources(this.btnRotateCW, "btnRotateCW");
			this.btnRotateCW.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnRotateCW.TelvarenDisabledImage = null;
			this.btnRotateCW.DisabledImage = null;
			this.btnRotateCW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnRotateCW.Image = global::Cognex.Telvaren.Components.Properties.Resources.Rotate_CW;
			this.btnRotateCW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandTopAndBottom | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleHorizontally;
			this.btnRotateCW.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnRotateCW.Latched = false;
			this.btnRotateCW.Name = "btnRotateCW";
			this.btnRotateCW.Pushed = false;
			this.btnRotateCW.PushedBackgroundImage = null;
			this.btnRotateCW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnRotateCW.TextDecoration.DropShadow = true;
			this.btnRotateCW.Click += new System.EventHandler(this.btnRotateCW_Click);
			// 
			// btnRotateCCW
			// 
			resources.ApplyResources(this.btnRotateCCW, "btnRotateCCW");
			this.btnRotateCCW.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnRotateCCW.TelvarenDisabledImage = null;
			this.btnRotateCCW.DisabledImage = null;
			this.btnRotateCCW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnRotateCCW.Image = global::Cognex.Telvaren.Components.Properties.Resources.Rotate_CCW;
			this.btnRotateCCW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandTopAndBottom | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleHorizontally;
			this.btnRotateCCW.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnRotateCCW.Latched = false;
			this.btnRotateCCW.Name = "btnRotateCCW";
			this.btnRotateCCW.Pushed = false;
			this.btnRotateCCW.PushedBackgroundImage = null;
			this.btnRotateCCW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnRotateCCW.TextDecoration.DropShadow = true;
			this.btnRotateCCW.Click += new System.EventHandler(this.btnRotateCCW_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnCancel.TelvarenDisabledImage = null;
			this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnCancel.DisabledImage = null;
			this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnCancel.Image = global::Cognex.Telvaren.Components.Properties.Resources.XMark;
			this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandLeftAndRight | Cognex.Telvaren.Drawing.TelvarenAlignment.ExpandTopAndBottom;
			this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnCancel.Latched = false;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Pushed = false;
			this.btnCancel.PushedBackgroundImage = null;
			this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnCancel.TextDecoration.DropShadow = true;
			// 
			// TelvarenAdjustImageScreen
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnRotateCW);
			this.Controls.Add(this.btnRotateCCW);
			this.Controls.Add(this.btnFocus);
			this.Controls.Add(this.lblPanelTitle);
			this.Controls.Add(this.btnZoomPan);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.telvarenDisplay);
			this.Name = "TelvarenAdjustImageScreen";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private Cognex.Telvaren.Controls.TelvarenButton btnOK;
		private Cognex.Telvaren.Controls.TelvarenViewControl telvarenDisplay;
		private Cognex.Telvaren.Controls.TelvarenButton btnZoomPan;
		private Cognex.Telvaren.Controls.TelvarenLabel lblPanelTitle;
		private Cognex.Telvaren.Controls.TelvarenButton btnFocus;
		private Cognex.Telvaren.Controls.TelvarenButton btnRotateCW;
		private Cognex.Telvaren.Controls.TelvarenButton btnRotateCCW;
		private TelvarenButton btnCancel;
	}
}
