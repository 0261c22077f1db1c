/*
 * Stacks a system status display and a column of operator buttons, and ties those buttons to
 * services of the system behind the connection view given to SetContainerAndView. BindServices
 * runs when the view, the OperatorControls flags or the system's service set changes. It binds the
 * trigger and online buttons, subscribes to freeze events of the results queue, decides which
 * buttons are active and lays out the stack again. Image quality is written to the image
 * configuration service: HighQuality when online or when the queue is frozen, otherwise the
 * display's OnlineImageQuality. Zoom/pan settings captured the first time the zoom screen opens
 * are restored once the queue is no longer frozen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Design;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Controls;

namespace Cognex.Telvaren.Components.Internal
{
    /// <summary>
    /// A status pane to go with an operator display.
    /// </summary>
    internal class TelvarenStatusPanel : TelvarenControl
    {
        /// <summary>
        /// Gap between stacked controls in AdjustControlPositions; it is also the offset of the
        /// first control from the top.
        /// </summary>
        private const int ControlSpacing = 2;

        private ITelvarenSystem _connectedSystem;
        /// <summary>
        /// Flags that BindServices and SetupAdjustImageControls test bit by bit; the whole set is
        /// also passed to the adjust image screen. Setting it through OperatorControls rebinds.
        /// </summary>
        private TelvarenOperatorControls _operatorControls = 
            TelvarenOperatorControls.SoftOnline 
            | TelvarenOperatorControls.AdjustImage
            | TelvarenOperatorControls.Trigger
            | TelvarenOperatorControls.ChangeView
            | TelvarenOperatorControls.Focus
            | TelvarenOperatorControls.PanZoom
            | TelvarenOperatorControls.Rotate
            | TelvarenOperatorControls.SaveImages;
        /// <summary>
        /// Kept so it can also be passed to the adjust image screen, not only to the status
        /// display.
        /// </summary>
        private TelvarenStatusLevelStyle _statusStyle;
        /// <summary>
        /// Layout order, top to bottom; index 0 is the status display, which the constructor never
        /// hides.
        /// </summary>
        private Control[] _positionedControls;

        /// <summary>
        /// Created once in the constructor, switched between Bind and Unbind by BindServices, and
        /// disposed in Dispose.
        /// </summary>
        private TelvarenControlBinding _triggerBinding;
        private TelvarenControlBinding _onlineBinding;
        /// <summary>
        /// Queue service whose FrozenChanging and FrozenChanged events this panel is subscribed to;
        /// it is unsubscribed before being replaced or cleared, so handlers sit on at most one
        /// service.
        /// </summary>
        private ITelvarenResultsQueueService _qService;
        /// <summary>
        /// Settings from the first opening of the zoom/pan screen; null means there is nothing to
        /// restore. It is cleared only after a successful restore.
        /// </summary>
        private TelvarenZoomPanSettings[] _originalZoomPanSettings;
        /// <summary>
        /// View name saved before the adjust image screen opens, so that view can be shown again
        /// when the screen is disposed.
        /// </summary>
        private string _saveViewName = string.Empty;
        private TelvarenDisplay _telvarenDisplay;
        /// <summary>
        /// Holds the connection view; it holds null after SetContainerAndView(null, null), which is
        /// why several callers check Get() for null.
        /// </summary>
        private TelvarenReferenceHandle<TelvarenSystemConnectionView> _displayedViewHandle = new TelvarenReferenceHandle<TelvarenSystemConnectionView>();

        public TelvarenStatusPanel()
        {
            // Must run first, because it creates every control the following lines use.
            InitializeComponent();

            if (TelvarenApplication.Configuration.UseRunModeTerminology)
            {
                btnOnline.TrueSideText = Strings.AltTrueSideText;
                btnOnline.FalseSideText = Strings.AltFalseSideText;
            }


            _positionedControls = new Control[] {
                telvarenSystemStatusDisplay,
                btnOnline,
                btnAdjustImage,
                btnZoomPanFilmstrip,
                btnTrigger,
                btnNextView};

            // Starts at 1 so the status display stays shown while each button starts hidden and
            // inactive, and nothing but the status display appears before services are bound.
            for (int i = 1; i < _positionedControls.Length; i++)
            {
                Control c = _positionedControls[i];
                c.Visible = false;
                // AdjustControlPositions reads Active rather than Visible for these controls, so
                // Active must be cleared as well.
                if (c is TelvarenControl)
                {
                    (c as TelvarenControl).Active = false;
                }
            }

            // At this point only the status display is laid out.
            AdjustControlPositions();

            // The bindings are made once here; later code only binds, unbinds or disposes them.
            this._triggerBinding = new TelvarenControlBinding(btnTrigger);
            this._onlineBinding = new TelvarenControlBinding(btnOnline);

            this.btnTrigger.Click += new EventHandler(btnTrigger_Click);
            this.btnOnline.SettingValue += new EventHandler(btnOnline_SettingValue);
            // OperatorChangingValue intercepts operator toggles to ask for confirmation;
            // SettingValue decides the value the button shows.
            this.btnOnline.OperatorChangingValue += new TelvarenValueChangingEventHandler(btnOnline_OperatorChangingValue);
        }

        #region Trigger

        /// <summary>
        /// Sends AcceptUpdate through the system's update control service; it does nothing when
        /// there is no system or the service is missing.
        /// </summary>
        private void btnTrigger_Click(object sender, EventArgs e)
        {
            if (_connectedSystem != null)
            {
                ITelvarenUpdateControl updateControl = (ITelvarenUpdateControl)_connectedSystem.GetService(typeof(ITelvarenUpdateControl));
                if (updateControl != null)
                {
                    updateControl.AcceptUpdate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Gives each enabled control a Top at the running offset t, in array order. Example with
        /// spacing 2, a status display of height 60 and an online button of height 40: the tops are
        /// 2 and 64, and the next control starts at 106. Disabled controls keep their old Top and
        /// take no room.
        /// </summary>
        private void AdjustControlPositions()
        {
            int t = ControlSpacing;
            bool enabled;
            foreach (Control c in this._positionedControls)
            {
                // Controls derived from TelvarenControl are laid out by Active, not Visible, so
                // toggling Active alone is enough to add or remove a button from the stack.
                enabled = (c is TelvarenControl) ? (c as TelvarenControl).Active : c.Visible;
                if (enabled)
                {
                    c.Top = t;
                    t += c.Height + ControlSpacing;
                }
            }
        }

        #region Operator Online Button
        /// <summary>
        /// The operator's change is cancelled, so the button does not flip by itself. The state
        /// changes only if the answer is Yes, when SoftOnline is set on the online/offline service.
        /// </summary>
        private void btnOnline_OperatorChangingValue(object sender, TelvarenValueChangingEventArgs e)
        {
            try
            {
                string title, text;
                // Values that are not a TelvarenCondition are not cancelled and pass through
                // unchanged.
                if (e.NewValue is TelvarenCondition)
                {
                    e.Cancel = true;
                    TelvarenCondition newState = (TelvarenCondition)e.NewValue;
                    // A request for True shows the online or run-mode wording; any other value
                    // shows the offline or program-mode wording.
                    if (newState == TelvarenCondition.True)
                    {
                        title = TelvarenApplication.Configuration.UseRunModeTerminology ? Strings.RunModeConfirm : Strings.OnlineConfirm;
                        text = TelvarenApplication.Configuration.UseRunModeTerminology ? Strings.RunModeAreYouSure : Strings.OnlineAreYouSure;
                    }
                    else
                    {
                        title = TelvarenApplication.Configuration.UseRunModeTerminology ? Strings.ProgramModeConfirm : Strings.OfflineConfirm;
                        text = TelvarenApplication.Configuration.UseRunModeTerminology ? Strings.ProgramModeAreYouSure : Strings.OfflineAreYouSure;
                    }
                    // The answer is handled in the callback passed to Show, not from a return
                    // value.
                    TelvarenMessageBox.Show(_telvarenDisplay, title, text, MessageBoxButtons.YesNo,
                            delegate(TelvarenDialogResult result)
                            {
                                try
                                {
                                    if (result == TelvarenDialogResult.Yes)
                                    {
                                        // The field is read when the callback runs, so the system
                                        // current at that moment receives the request.
                                        if (_connectedSystem != null)
                                        {
                                            ITelvarenOnlineOfflineService provider = (ITelvarenOnlineOfflineService)_connectedSystem.GetService(typeof(ITelvarenOnlineOfflineService));
                                            if (provider != null)
                                            {
                                                provider.SoftOnline = newState;
                                            }
                                        }
                                        // Applies image quality again, since SetImageQuality reads
                                        // the online state.
                                        SetImageQuality(false);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The callback has its own try, so a failure inside it is
                                    // logged whenever the callback runs.
                                    TelvarenApplication.LogCriticalException("btnOnline_OperatorChangingValue", ex);
                                }
                            });
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnOnline_OperatorChangingValue", ex);
            }
        }
        #endregion

        /// <summary>
        /// Forces True for Running, Paused6648 and ReadySystemReady. Any other state, or no system,
        /// falls through to None; the return skips that fallback.
        /// </summary>
        private void btnOnline_SettingValue(object sender, EventArgs e)
        {
            try
            {
                if (_connectedSystem != null)
                {
                    switch(_connectedSystem.SystemState)
                    {
                        case TelvarenSystemState.Running:
                        case TelvarenSystemState.Paused6648:
                        case TelvarenSystemState.ReadySystemReady:
                            btnOnline.ForceValue = TelvarenCondition.True;
                            return;
                    }
                }
                btnOnline.ForceValue = TelvarenCondition.None;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnOnline_SettingValue", ex);
            }
        }

        /// <summary>
        /// Gets the system attached to the status panel.
        /// </summary>
        public ITelvarenSystem ConnectedSystem
        {
            get { return this._connectedSystem; }
        }

        /// <summary>
        /// Set the display's container and its view.
        /// 
        /// This is so it can show screens and manage some state.
        /// </summary>
        /// <param name="display"></param>
        /// <param name="connectionView"></param>
        public void SetContainerAndView(TelvarenDisplay display, TelvarenSystemConnectionView connectionView)
        {
            // Detaches from the old system's ServicesChanged before switching, so the old system
            // no longer calls BindServices on this panel.
            _telvarenDisplay = display;
            _displayedViewHandle.Set(connectionView);
            if (_connectedSystem != null)
            {
                _connectedSystem.ServicesChanged -= new EventHandler(ConnectedSystem_ServicesChanged);
            }
            if (connectionView != null)
            {
                _connectedSystem = connectionView.Connection.ConnectedSystem;
            }
            else
            {
                _connectedSystem = null;
            }

            // The status display follows the same system, null included.
            telvarenSystemStatusDisplay.ConnectedSystem = _connectedSystem;
            if (_connectedSystem != null)
            {
                _connectedSystem.ServicesChanged += new EventHandler(ConnectedSystem_ServicesChanged);
            }

            // Always rebinds; with a null system this unbinds everything.
            BindServices();
        }

        /// <summary>
        /// Gets or sets the status level display style used in this status panel.
        /// </summary>
        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get { return _statusStyle; }
            set
            {
                _statusStyle = value;
                // Forwards the style so the status display stays in step.
                telvarenSystemStatusDisplay.StatusLevelStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the set of operator display controls to be shown in the status panel.
        /// </summary>
        public TelvarenOperatorControls OperatorControls
        {
            get { return _operatorControls; }
            set
            {
                // Rebinds only on a real change of flags.
                if (_operatorControls != value)
                {
                    _operatorControls = value;
                    BindServices();
                }
            }
        }

        /// <summary>
        /// Handle the ConnectedSystem.ServicesChanged event.
        /// 
        /// We bind the status controls to the new services now.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectedSystem_ServicesChanged(object sender, EventArgs e)
        {
            BindServices();
        }

        /// <summary>
        /// Set up the bindings between the status panel controls and the services 
        /// of the connected system.
        /// </summary>
        private void BindServices()
        {
            // With no system, every binding is removed and the stack is laid out again.
            if (_connectedSystem == null)
            {
                UnbindAllServices(false);
                return;
            }
            
            try
            {
                if ((_operatorControls & TelvarenOperatorControls.Trigger) != 0)
                {
                    // Binds the trigger button to the "Trigger" property of the software trigger
                    // service; the online button below is bound the same way to "SoftOnline".
                    this._triggerBinding.Bind(TelvarenDynamicProperty.GetProperty(_connectedSystem, "Trigger",
                        typeof(ITelvarenSoftwareTriggerService)));
                }
                else
                {
                    this._triggerBinding.Unbind();
                }

                if ((_operatorControls & TelvarenOperatorControls.SoftOnline) != 0)
                {
                    this._onlineBinding.Bind(TelvarenDynamicProperty.GetProperty(_connectedSystem, "SoftOnline",
                        typeof(ITelvarenOnlineOfflineService)));
                }
                else
                {
                    this._onlineBinding.Unbind();
                }

                // Unsubscribes from the previous queue service first, so a second BindServices on
                // the same service does not attach the handlers twice.
                if (_qService != null)
                {
                    _qService.FrozenChanging -= _qService_FrozenChanging;
                    _qService.FrozenChanged -= _qService_FrozenChanged;
                    _qService = null;
                }

                _qService = (ITelvarenResultsQueueService)_connectedSystem.GetService(typeof(ITelvarenResultsQueueService));

                if (_qService != null)
                {
                    _qService.FrozenChanging += _qService_FrozenChanging;
                    _qService.FrozenChanged += _qService_FrozenChanged;
                }

                // Must come after _qService is assigned, because it reads _qService.IsFrozen.
                SetupAdjustImageControls();

                ITelvarenViewService vs = (ITelvarenViewService)_connectedSystem.GetService(typeof(ITelvarenViewService));
                // The next view button is active only when the view service lists more than one
                // view, the ChangeView flag is set and the displayed view has ShowNextViewEnabled.
                // With a single view it stays inactive.
                if ((vs != null) && (vs.AvailableViews.Length > 1) && ((_operatorControls & TelvarenOperatorControls.ChangeView) != 0))
                {
                    if (_displayedViewHandle.Get() != null)
                    {
                        btnNextView.Active = _displayedViewHandle.Get().ShowNextViewEnabled;
                    }
                    else
                    {
                        btnNextView.Active = false;
                    }
                }
                else
                {
                    btnNextView.Active = false;
                }

                // Active states have changed, so the stack is laid out again and image quality is
                // reapplied for the current state.
                AdjustControlPositions();
                SetImageQuality(false);
                Invalidate();

            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("BindServices", ex);
            }
        }

        /// <summary>
        /// Fires before the freeze state flips; passing true makes SetImageQuality use the opposite
        /// of the current IsFrozen.
        /// </summary>
        void _qService_FrozenChanging(object sender, EventArgs e)
        {
            try
            {
                SetImageQuality(true);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("resultsQueue_FrozenChanging", ex);
            }
        }

        /// <summary>
        /// With disposing true, layout and repaint are skipped. The trigger and online buttons are
        /// only unbound here, not deactivated.
        /// </summary>
        private void UnbindAllServices(bool disposing)
        {
            this._triggerBinding.Unbind();
            this._onlineBinding.Unbind();

            if (_qService != null)
            {
                _qService.FrozenChanging -= _qService_FrozenChanging;
                _qService.FrozenChanged -= _qService_FrozenChanged;
                _qService = null;
            }

            this.btnNextView.Active = false;
            this.btnZoomPanFilmstrip.Active = false;
            this.btnAdjustImage.Active = false;

            if (!disposing)
            {
                AdjustControlPositions();
                Invalidate();
            }
        }

        /// <summary>
        /// Set the image acquisition quality based on the live image stream quality
        /// and whether the image queue isFROZEN, or whether we're soft-online.
        /// </summary>
        private void SetImageQuality(bool frozenChanging)
        {
            // Quality starts from the display's OnlineImageQuality. It is raised to HighQuality
            // when online, or when offline with the queue frozen. Example: offline, IsFrozen
            // false, frozenChanging true, so frozen is true and quality becomes HighQuality.
            ITelvarenServiceProvider cp = _connectedSystem;
            if (cp != null)
            {
                ITelvarenImageConfigureService ics = cp.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
                ITelvarenOnlineOfflineService onlineOfflineService = (ITelvarenOnlineOfflineService)cp.GetService(typeof(ITelvarenOnlineOfflineService));
                if (ics != null)
                {
                    TelvarenImageConfiguration ic = ics.ImageConfiguration;
                    // Reads _telvarenDisplay, which is supplied by SetContainerAndView.
                    ic.ImageQuality = _telvarenDisplay.OnlineImageQuality;
                    if (onlineOfflineService != null)
                    {
                        if (onlineOfflineService.IsOnline == TelvarenCondition.True)
                        {
                            ic.ImageQuality = TelvarenImageQuality.HighQuality;
                        }
                        else
                        {
                            ITelvarenResultsQueueService q = (ITelvarenResultsQueueService)cp.GetService(typeof(ITelvarenResultsQueueService));
                            // With no queue service, frozen is false and the base quality is kept.
                            bool frozen = q != null && (frozenChanging ? !q.IsFrozen : q.IsFrozen);
                            if (q != null)
                            {
                                if (frozen)
                                {
                                    ic.ImageQuality = TelvarenImageQuality.HighQuality;
                                }
                            }
                        }
                    }
                    // The modified configuration is assigned back to the service; the change takes
                    // effect through this assignment.
                    ics.ImageConfiguration = ic;
                }
            }
        }

        private void SetupAdjustImageControls()
        {
            // adjust image buttons are active if the control is turned on
            // and the live image queue is FROZEN.

            bool controlVisible = (_operatorControls & TelvarenOperatorControls.AdjustImage) != 0;
            // A missing queue service counts as not frozen.
            bool frozen = _qService != null && _qService.IsFrozen;
            // The zoom button depends only on the freeze state, not on the AdjustImage flag. The
            // adjust image button is active only when that flag is set and the queue is not
            // frozen, so the two buttons are never active together.
            this.btnZoomPanFilmstrip.Active = frozen;
            this.btnZoomPanFilmstrip.Enabled = frozen;
            // Leaving the frozen state puts back the zoom/pan settings saved when the zoom screen
            // first opened.
            if (!frozen)
            {
                RestoreOriginalPanZoomSettings();
            }

            this.btnAdjustImage.Active = controlVisible && !frozen;
            this.btnAdjustImage.Enabled = controlVisible && !frozen;
        }

        /// <summary>
        /// Creates a temporary zoom/pan screen over the current view only to apply the saved
        /// settings, disposes it, then puts the view back into the display. If any step fails, the
        /// settings are kept for a later attempt.
        /// </summary>
        private void RestoreOriginalPanZoomSettings()
        {
            if (_originalZoomPanSettings != null)
            {
                try
                {
                    ITelvarenView view = _displayedViewHandle.Get();
                    TelvarenZoomPanScreen tmpZoomPanScreen = new TelvarenZoomPanScreen(view);
                    tmpZoomPanScreen.RestorePanZoomSettings(_originalZoomPanSettings);
                    tmpZoomPanScreen.Dispose();
                    _telvarenDisplay.ReParentView();
                    _originalZoomPanSettings = null;
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("RestoreOriginalPanZoomSettings", ex);
                }
            }
        }

        /// <summary>
        /// Rechecks the adjust image and zoom buttons after a freeze change, then lays out and
        /// repaints.
        /// </summary>
        void _qService_FrozenChanged(object sender, EventArgs e)
        {
            SetupAdjustImageControls();

            AdjustControlPositions();
            Invalidate();
        }

        /// <summary>
        /// Advances only when a view is held and it reports ShowNextViewEnabled.
        /// </summary>
        private void btnNextView_Click(object sender, EventArgs e)
        {
            try
            {
                TelvarenSystemConnectionView view = _displayedViewHandle.Get();
                if (view != null && view.ShowNextViewEnabled)
                {
                    view.ShowNextView();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnNextView_Click", ex);
            }
        }

        /// <summary>
        /// Unbinds without layout first. SetContainerAndView(null, null) then detaches
        /// ServicesChanged, and its BindServices call with no system unbinds once more. The
        /// bindings are disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnbindAllServices(true);
                SetContainerAndView(null, null);
                if (_triggerBinding != null) _triggerBinding.Dispose();
                if (_onlineBinding != null) _onlineBinding.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnAdjustImage_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdjustImageScreen();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnAdjustImage_Click", ex);
            }
        }

        /// <summary>
        /// Opens the adjust image screen for the single connection of the displayed view, passing
        /// the operator flags, the display's LiveImageQuality and the status style. The Disposed
        /// handler restores the view afterwards.
        /// </summary>
        private void ShowAdjustImageScreen()
        {
            _saveViewName = _displayedViewHandle.Get().ViewName;

            TelvarenSystemConnection[] connections = { _displayedViewHandle.Get().Connection };

            TelvarenAdjustImageScreen adjustImageScreen = new TelvarenAdjustImageScreen(connections,
                _operatorControls,
                _telvarenDisplay.LiveImageQuality,
                _statusStyle);

            adjustImageScreen.Disposed += adjustImageScreen_Disposed;

            _telvarenDisplay.ShowScreen(adjustImageScreen, null);
        }

        /// <summary>
        /// Shows the view saved before the screen opened, then reapplies image quality.
        /// </summary>
        void adjustImageScreen_Disposed(object sender, System.EventArgs e)
        {
            try
            {
                _displayedViewHandle.Get().ShowView(_saveViewName);
                SetImageQuality(false);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("adjustImageScreen_Disposed", ex);
            }
        }

        /// <summary>
        /// Saves zoom/pan settings only on the first opening, so repeated visits keep the earliest
        /// settings for the restore when the queue unfreezes. The callback puts the view back into
        /// the display when the screen closes.
        /// </summary>
        private void btnZoomPanFilmstrip_Click(object sender, EventArgs e)
        {
            try
            {
                TelvarenZoomPanScreen screen = new TelvarenZoomPanScreen(_displayedViewHandle.Get());
                if (_originalZoomPanSettings == null)
                {
                    _originalZoomPanSettings = screen.ValidZoomPanSettings;
                }

                _telvarenDisplay.ShowScreen(screen,
                    delegate(TelvarenDialogResult result)
                    {
                        try
                        {
                            _telvarenDisplay.ReParentView();
                        }
                        catch (Exception ex)
                        {
                            TelvarenApplication.LogCriticalException("btnZoomPanFilmstrip_Click", ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnZoomPanFilmstrip_Click", ex);
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private TelvarenSystemStatusDisplay telvarenSystemStatusDisplay;
        private TelvarenToggleButton btnOnline;
        private TelvarenButton btnTrigger;
        private TelvarenButton btnNextView;
        private TelvarenButton btnAdjustImage;
        private TelvarenButton btnZoomPanFilmstrip;

        /// <summary>
        /// Creates the child controls and sets their appearance. Layout comes from resources, but
        /// AdjustControlPositions overrides Top for each enabled control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenStatusPanel));
            this.telvarenSystemStatusDisplay = new TelvarenSystemStatusDisplay();
            this.btnOnline = new TelvarenToggleButton();
            this.btnTrigger = new TelvarenButton();
            this.btnNextView = new TelvarenButton();
            this.btnAdjustImage = new TelvarenButton();
            this.btnZoomPanFilmstrip = new TelvarenButton();
            this.SuspendLayout();
            // 
            // telvarenSystemStatusDisplay
            // 
            this.telvarenSystemStatusDisplay.BackColor = Color.FromArgb(32, 32, 32);
            this.telvarenSystemStatusDisplay.Border.Margin = 2;
            this.telvarenSystemStatusDisplay.ConnectedSystem = null;
            resources.ApplyResources(this.telvarenSystemStatusDisplay, "telvarenSystemStatusDisplay");
            this.telvarenSystemStatusDisplay.ForeColor = Color.LightGoldenrodYellow;
            this.telvarenSystemStatusDisplay.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.telvarenSystemStatusDisplay.Name = "telvarenSystemStatusDisplay";
            this.telvarenSystemStatusDisplay.StatusLevelStyle = TelvarenStatusLevelStyle.Default;
            this.telvarenSystemStatusDisplay.TextAlign = TelvarenAlignment.TopLeft;
            // 
            // btnOnline
            // 
            this.btnOnline.BackColor = Color.FromArgb(140, 140, 140);
            this.btnOnline.Border.Margin = 1;
            this.btnOnline.BothImage = Cognex.Telvaren.Components.Properties.Resources.SoftOnOffline_32x32;
            this.btnOnline.FalseBackColor = Color.FromArgb(193, 70, 70);
            this.btnOnline.FalseForeColor = Color.FromArgb(198, 14, 14);
            this.btnOnline.FalseImage = Cognex.Telvaren.Components.Properties.Resources.SoftOnOffline_32x32;
            resources.ApplyResources(this.btnOnline, "btnOnline");
            this.btnOnline.ForceValue = TelvarenCondition.None;
            this.btnOnline.ForeColor = Color.LightGoldenrodYellow;
            this.btnOnline.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnOnline.Name = "btnOnline";
            this.btnOnline.NoneImage = null;
            this.btnOnline.Secured = true;
            this.btnOnline.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnOnline.TextDecoration.DropShadow = true;
            this.btnOnline.TrueBackColor = Color.FromArgb(38, 101, 33);
            this.btnOnline.TrueForeColor = Color.FromArgb(12, 210, 30);
            this.btnOnline.TrueImage = Cognex.Telvaren.Components.Properties.Resources.SoftOnOffline_32x32;
            this.btnOnline.Value = TelvarenCondition.True;
            // 
            // btnTrigger
            // 
            this.btnTrigger.BackColor = Color.FromArgb(90, 98, 119);
            this.btnTrigger.TelvarenDisabledImage = null;
            this.btnTrigger.DisabledForeColor = Color.Gray;
            this.btnTrigger.DisabledImage = null;
            resources.ApplyResources(this.btnTrigger, "btnTrigger");
            this.btnTrigger.ForeColor = Color.LightGoldenrodYellow;
            this.btnTrigger.Image = Cognex.Telvaren.Components.Properties.Resources.Trigger_32x32;
            this.btnTrigger.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnTrigger.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnTrigger.Latched = false;
            this.btnTrigger.Name = "btnTrigger";
            this.btnTrigger.Pushed = false;
            this.btnTrigger.PushedBackgroundImage = null;
            this.btnTrigger.Secured = true;
            this.btnTrigger.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnTrigger.TextDecoration.DropShadow = true;
            // 
            // btnNextView
            // 
            this.btnNextView.BackColor = Color.FromArgb(90, 98, 119);
            this.btnNextView.TelvarenDisabledImage = null;
            this.btnNextView.DisabledForeColor = Color.Gray;
            this.btnNextView.DisabledImage = null;
            resources.ApplyResources(this.btnNextView, "btnNextView");
            this.btnNextView.ForeColor = Color.LightGoldenrodYellow;
            this.btnNextView.Image = Cognex.Telvaren.Components.Properties.Resources.NextView_32x32;
            this.btnNextView.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnNextView.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnNextView.Latched = false;
            this.btnNextView.Name = "btnNextView";
            this.btnNextView.Pushed = false;
            this.btnNextView.PushedBackgroundImage = null;
            this.btnNextView.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnNextView.TextDecoration.DropShadow = true;
            this.btnNextView.Click += new EventHandler(this.btnNextView_Click);
            // 
            // btnAdjustImage
            // 
            this.btnAdjustImage.BackColor = Color.FromArgb(90, 98, 119);
            this.btnAdjustImage.TelvarenDisabledImage = null;
            this.btnAdjustImage.DisabledForeColor = Color.Gray;
            this.btnAdjustImage.DisabledImage = null;
            resources.ApplyResources(this.btnAdjustImage, "btnAdjustImage");
            this.btnAdjustImage.ForeColor = Color.LightGoldenrodYellow;
            this.btnAdjustImage.Image = Cognex.Telvaren.Components.Properties.Resources.AdjustImage_32x32;
            this.btnAdjustImage.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnAdjustImage.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnAdjustImage.Latched = false;
            this.btnAdjustImage.Name = "btnAdjustImage";
            this.btnAdjustImage.Pushed = false;
            this.btnAdjustImage.PushedBackgroundImage = null;
            this.btnAdjustImage.Secured = true;
            this.btnAdjustImage.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnAdjustImage.TextDecoration.DropShadow = true;
            this.btnAdjustImage.Click += new EventHandler(this.btnAdjustImage_Click);
            // 
            // btnZoomPanFilmstrip
            // 
            this.btnZoomPanFilmstrip.BackColor = Color.FromArgb(90, 98, 119);
            this.btnZoomPanFilmstrip.TelvarenDisabledImage = null;
            this.btnZoomPanFilmstrip.DisabledForeColor = Color.Gray;
            this.btnZoomPanFilmstrip.DisabledImage = null;
            resources.ApplyResources(this.btnZoomPanFilmstrip, "btnZoomPanFilmstrip");
            this.btnZoomPanFilmstrip.ForeColor = Color.LightGoldenrodYellow;
            this.btnZoomPanFilmstrip.Image = Cognex.Telvaren.Components.Properties.Resources.Zoom;
            this.btnZoomPanFilmstrip.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnZoomPanFilmstrip.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnZoomPanFilmstrip.Latched = false;
            this.btnZoomPanFilmstrip.Name = "btnZoomPanFilmstrip";
            this.btnZoomPanFilmstrip.Pushed = false;
            this.btnZoomPanFilmstrip.PushedBackgroundImage = null;
            this.btnZoomPanFilmstrip.Secured = true;
            this.btnZoomPanFilmstrip.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnZoomPanFilmstrip.TextDecoration.DropShadow = true;
            this.btnZoomPanFilmstrip.Click += new EventHandler(this.btnZoomPanFilmstrip_Click);
            // 
            // TelvarenStatusPanel
            // 
            this.BackColor = Color.Gray;
            this.Border.Shape = TelvarenBorderShape.Rectangle;
            this.Controls.Add(this.btnZoomPanFilmstrip);
            this.Controls.Add(this.btnAdjustImage);
            this.Controls.Add(this.btnNextView);
            this.Controls.Add(this.btnTrigger);
            this.Controls.Add(this.btnOnline);
            this.Controls.Add(this.telvarenSystemStatusDisplay);
            this.Name = "TelvarenStatusPanel";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
