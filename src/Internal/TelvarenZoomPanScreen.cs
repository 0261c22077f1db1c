/*
 * Runs a modal zoom-and-pan screen for image views. A view is built from a set of sensor
 * connections, or a ready view is passed in. Its zoom/pan controller and settings services are
 * gathered by walking aggregate views depth-first. The settings are snapshotted at open, and
 * OnClosed writes the snapshot back to every settings service. OK retakes the snapshot first so
 * the current zoom is kept, while Cancel keeps the opening snapshot so user changes are undone.
 * While open, every controller is put in manual, user-driven zoom/pan state, and the buttons and
 * mode selector fan each action out to all controllers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Cognex.Telvaren.Common;
using Cognex.Telvaren.Components;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Components.Internal
{
	[CLSCompliant(false)]
	public partial class TelvarenZoomPanScreen : TelvarenScreen
	{
		/// <summary>
		/// Connection group that owns the connections passed to the connection constructor and
		/// builds the displayed view from them; it is left empty by the view constructor.
		/// </summary>
		private TelvarenSystemGroup _systemGroup =
			new TelvarenSystemGroup(
				new TelvarenSystemInformation(
					"telvaren-systemgroup://AllSystems",
					null,
					"",
					"",
					"",
					"AllSystems",
					"All Sensors",
					null,
					"",
					null));

		/// <summary>
		/// Settings snapshot, indexed like _zoomPanSettings; entries stay null where a service was
		/// null or copying it threw.
		/// </summary>
		private TelvarenZoomPanSettings[] _validZoomPanSettings;
		/// <summary>
		/// Stays null in the view constructor and when the connection constructor gets null.
		/// </summary>
		private TelvarenSystemConnection[] _activeConnections;

		private TelvarenReferenceHandle<ITelvarenView> _zoomPanViewHandle = new TelvarenReferenceHandle<ITelvarenView>();
		private ITelvarenZoomPanViewControllerService[] _zoomPanControllers;
		/// <summary>
		/// Starts as an empty array so RestorePanZoomSettings and CopyZoomPanSettings can loop over
		/// it before any binding happens.
		/// </summary>
		private ITelvarenZoomPanSettingsService[] _zoomPanSettings = new ITelvarenZoomPanSettingsService[0];

		private static Cursor __zoomCursor = Cursors.Default;
		private static Cursor __panCursor = Cursors.Default;

		private Cursor _baseCursor = Cursor.Current;

		private System.ComponentModel.IContainer components;
		private Cognex.Telvaren.Controls.TelvarenButton btnOK;
		private Cognex.Telvaren.Controls.TelvarenViewControl telvarenDisplay;
		private Cognex.Telvaren.Controls.TelvarenSelector selZoomMode;
		private Cognex.Telvaren.Controls.TelvarenButton btnZoomIn;
		private Cognex.Telvaren.Controls.TelvarenButton btnZoomOut;
		private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
		private Cognex.Telvaren.Controls.TelvarenButton btnZoomReset;
		private Cognex.Telvaren.Controls.TelvarenLabel lblPanelTitle;

		public TelvarenZoomPanScreen()
		{
			this.InitializeComponent();
			QuickTransition = true;
		}

	    public TelvarenZoomPanScreen(
			TelvarenSystemConnection[] activeConnections,
			TelvarenStatusLevelStyle statusLevelStyle)
			: this()
		{
			// With null connections, nothing is bound: the controller array stays null and the
			// settings array stays empty.
			if (activeConnections != null)
			{
				_activeConnections = activeConnections;
				_systemGroup.StatusIconStyle = statusLevelStyle;

				// The group is cleared before adding, so it holds exactly the passed connections.
				_systemGroup.ClearConnections();
				_systemGroup.AddConnections(activeConnections);
				// If the group's services change later, the view and controllers are rebuilt, but
				// the settings snapshot taken below is not retaken.
				_systemGroup.ServicesChanged += SystemGroup_ServicesChanged;
			    
                BindServices();

				// The snapshot must follow BindServices, because it reads the services that
				// binding collected.
				CopyZoomPanSettings();
			}
		}

		public TelvarenZoomPanScreen(ITelvarenView view)
			: this()
		{
			_zoomPanViewHandle.Set(view);

			_activeConnections = null;

			// With no connections in the group, BindServices keeps the view assigned on the next
			// line instead of replacing it.
			_systemGroup.ClearConnections();
			telvarenDisplay.View = view;

			BindServices();

			CopyZoomPanSettings();
			// Only this constructor syncs the mode selector to the snapshot; the connection
			// constructor leaves the designer default selection.
			InitializeControls();
		}

		void SystemGroup_ServicesChanged(object sender, EventArgs e)
		{
			BindServices();
		}

		protected override void OnClosed()
		{
			// After OK this reapplies the just-copied current settings; after Cancel or any other
			// close it reapplies those captured when the screen opened.
			RestorePanZoomSettings(_validZoomPanSettings);
			// Hands the views back out of manual zoom/pan.
			SetZoomPanActive(ZoomPanFlags.None);
			base.OnClosed();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				SetZoomPanActive(ZoomPanFlags.None);

			    if (_systemGroup != null)
			    {
                    // Unsubscribing first means the group can no longer call BindServices on this
                    // disposed screen.
                    _systemGroup.ServicesChanged -= SystemGroup_ServicesChanged;
            		_systemGroup.ClearConnections();
            		_systemGroup = null;
			    }

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public TelvarenZoomPanSettings[] ValidZoomPanSettings
		{
			get { return _validZoomPanSettings; }
		}

		/// <summary>
		/// Pairs _zoomPanSettings[i] with savedSettings[i] by index, so the array must come from
		/// CopyZoomPanSettings on the same binding. Each pair is applied and then raised. An
		/// exception for one index is swallowed and the loop moves on, so one bad view does not
		/// block the rest.
		/// </summary>
		public void RestorePanZoomSettings(TelvarenZoomPanSettings[] savedSettings)
		{
			for (int i = 0; i < _zoomPanSettings.Length; i++)
			{
				try
				{
					ITelvarenZoomPanSettingsService zoomPanService = _zoomPanSettings[i];
					TelvarenZoomPanSettings settings = savedSettings[i];

					if ((zoomPanService != null)
						&& (settings != null))
					{
						zoomPanService.SetZoomPanSettings(
							settings.ROISize,
							settings.Offset,
							settings.ZoomMode);
						zoomPanService.RaiseApplyZoomPanSettings();
					}
				}
                catch (Exception)
                {
                }
            }
		}

		private void BindServices()
		{
			// With connections, a fresh view replaces the display's view; otherwise the view
			// already on the display is used as it stands.
			if ((_systemGroup != null) && (_systemGroup.Connections.Length > 0))
			{
				telvarenDisplay.View = _systemGroup.CreateView(null);
				// Leaves only zoom-pan views, and the aggregates holding them, enabled.
				DisableViewControls(telvarenDisplay.View);
			}

			List<ITelvarenZoomPanViewControllerService> viewControllers = new List<ITelvarenZoomPanViewControllerService>();

			AggregateZoomPanControllers(telvarenDisplay.View, viewControllers);
			// Controllers and settings are collected in separate passes. A zoom-pan view without a
			// controller service still adds a settings entry, so the two arrays can differ in
			// length.
			_zoomPanControllers = viewControllers.ToArray();

			List<ITelvarenZoomPanSettingsService> settingControllers = new List<ITelvarenZoomPanSettingsService>();

			AggregateZoomPanSettings(telvarenDisplay.View, settingControllers);
			_zoomPanSettings = settingControllers.ToArray();

			// Each bind puts all controllers in manual, user-driven state and resets the direction
			// to zoom-in.
			SetZoomPanActive(ZoomPanFlags.Manual | ZoomPanFlags.User);
			SetZoomDirection(true);
		}

		/// <summary>
		/// Depth-first walk that adds one settings service per zoom-pan view in child order. Views
		/// that are neither zoom-pan nor aggregate add nothing.
		/// </summary>
		private void AggregateZoomPanSettings(
			ITelvarenView view,
			List<ITelvarenZoomPanSettingsService> zoomPanSettings)
		{
			if (view is TelvarenZoomPanView)
			{
				zoomPanSettings.Add(
					(view as TelvarenZoomPanView).ZoomPanSettings);
			}
			else if (view is TelvarenAggregateView)
			{
				TelvarenAggregateView av = (TelvarenAggregateView)view;
				foreach (ITelvarenView child in av.GetViews())
				{
					AggregateZoomPanSettings(child, zoomPanSettings);
				}
			}
		}

		/// <summary>
		/// Collects each view's zoom/pan controller depth-first through aggregate views, in the same
		/// order as AggregateZoomPanSettings.
		/// </summary>
		private void AggregateZoomPanControllers(
			ITelvarenView view,
			List<ITelvarenZoomPanViewControllerService> zoomPanControllers)
		{
			if (view is TelvarenZoomPanView)
			{
				ITelvarenZoomPanViewControllerService controller = (ITelvarenZoomPanViewControllerService)
					((ITelvarenServiceProvider)view).GetService(typeof(ITelvarenZoomPanViewControllerService));
				if (controller != null)
				{
					zoomPanControllers.Add(controller);
				}
			}
			else if (view is TelvarenAggregateView)
			{
				TelvarenAggregateView av = (TelvarenAggregateView)view;
				foreach (ITelvarenView child in av.GetViews())
				{
					AggregateZoomPanControllers(child, zoomPanControllers);
				}
			}
		}

		/// <summary>
		/// Applies one state to all bound controllers; it does nothing before binding or when
		/// binding found none.
		/// </summary>
		private void SetZoomPanActive(ZoomPanFlags value)
		{
		    if (_zoomPanControllers != null)
		    {
		        foreach (ITelvarenZoomPanViewControllerService zpvc in _zoomPanControllers)
		        {
		            zpvc.ZoomPanState = value;
		        }
		    }
		}

		/// <summary>
		/// The buttons' back colours hold the zoom direction state: the selected colour marks the
		/// active button, and the click handlers read it back. Every controller's click-to-zoom
		/// follows the same direction.
		/// </summary>
		private void SetZoomDirection(bool value)
		{
			if (value == true)
			{
				btnZoomIn.BackColor = selZoomMode.SelectedButtonBackColor;
				btnZoomOut.BackColor = selZoomMode.ButtonBackColor;
			}
			else
			{
				btnZoomIn.BackColor = selZoomMode.ButtonBackColor;
				btnZoomOut.BackColor = selZoomMode.SelectedButtonBackColor;
			}

			if (_zoomPanControllers != null)
			{
				foreach (ITelvarenZoomPanViewControllerService zpvc in _zoomPanControllers)
				{
					zpvc.ClickToZoomIn = value;
				}
			}
        }

		/// <summary>
		/// Maps each snapshot's mode to a selector index: OneToOne to 2, ZoomToFit to 0, any other
		/// mode to 1.
		/// </summary>
		private void InitializeControls()
		{
			try
			{
				// A value of -1 means no selection. It is left when the snapshots disagree or the
				// list is empty. For example, with modes {ZoomToFit, ZoomToFit}, 0 is selected.
				// With {ZoomToFit, OneToOne}, -1 is selected.
				int unifiedZoomMode = -1;

                // check all settings and if all the same set the zoom mode appropriately
                foreach (TelvarenZoomPanSettings it in _validZoomPanSettings)
				{
					int curZoomMode;

				    if (it.ZoomMode == TelvarenZoomMode.OneToOne)
					{
						curZoomMode = 2;
					}
                    else if (it.ZoomMode == TelvarenZoomMode.ZoomToFit)
					{
						curZoomMode = 0;
					}
                    else 
					{
						curZoomMode = 1;
					}

                    // if this is the first time through then set the value we are going to evaluate
                    if (unifiedZoomMode == -1)
                    {
					    unifiedZoomMode = curZoomMode;
                    }
                    // if the value is different then set a flag to show that the zoom modes are different
                    else if (unifiedZoomMode != curZoomMode)
                    {
					    unifiedZoomMode = -1;
                        break;
                    }
				}

                selZoomMode.SelectedIndex = unifiedZoomMode;
			}
            catch
            {
                // A null snapshot array or a null entry throws here, which leaves the selector
                // with no selection.
                selZoomMode.SelectedIndex = -1;
            }
		}

		/// <summary>
		/// Reads the present ROI size, offset and mode from each bound settings service into a new
		/// array of matching length, with null addresses. A service that is null or throws leaves
		/// its slot null.
		/// </summary>
		private void CopyZoomPanSettings()
		{
			_validZoomPanSettings = new TelvarenZoomPanSettings[_zoomPanSettings.Length];

			for (int i = 0; i < _zoomPanSettings.Length; i++)
			{
				try
				{
					ITelvarenZoomPanSettingsService zoomPanService = _zoomPanSettings[i];
					if (zoomPanService != null)
					{
						_validZoomPanSettings[i] =
							new TelvarenZoomPanSettings(null, zoomPanService);
					}
				}
                catch (Exception)
                {
                }
            }
		}

		/// <summary>
		/// Returns whether the view ends up enabled. Views that are already disabled are left alone
		/// and report false. Zoom-pan views stay enabled. An aggregate stays enabled only if at
		/// least one child does. For example, an aggregate of [zoom-pan view, plain view] disables
		/// the plain view and stays enabled; an aggregate of two plain views is disabled along with
		/// both children.
		/// </summary>
		private bool DisableViewControls(ITelvarenView view)
		{
			bool enabled = view.Enabled;

			if (enabled)
			{
				if (!(view is TelvarenZoomPanView))
				{
					enabled = false;

					if (view is TelvarenAggregateView)
					{
						TelvarenAggregateView av = (TelvarenAggregateView)view;
						foreach (ITelvarenView child in av.GetViews())
						{
							// |= visits every child even after one returns true, so each child is
							// processed.
							enabled |= DisableViewControls(child);
						}
					}
				}

				view.Enabled = enabled;
			}

			return enabled;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Retakes the snapshot so that the restore in OnClosed keeps the zoom the user set.
			CopyZoomPanSettings();
			Close(TelvarenDialogResult.Yes);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close(TelvarenDialogResult.No);
		}

		private void selZoomMode_SelectedIndexChanged(object sender, EventArgs e)
		{
            try
            {
			    if (_zoomPanControllers != null)
			    {
				    foreach (ITelvarenZoomPanViewControllerService zpvc in _zoomPanControllers)
				    {
					    // Indices match the selector choices set in InitializeComponent: 0 fit, 1
					    // fill, 2 one-to-one. Index -1 does nothing.
					    switch (selZoomMode.SelectedIndex)
					    {
					    case 0:
						    zpvc.ZoomToFit();
						    break;
					    case 1:
						    zpvc.ZoomToFill();
						    break;
					    case 2:
						    zpvc.ZoomManual();
						    break;
					    }
				    }
			    }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException(
                            "selZoomMode_SelectedIndexChanged", ex);
            }
        }

		private void btnZoomReset_Click(object sender, EventArgs e)
		{
            try
            {
			    if (_zoomPanControllers != null)
			    {
				    foreach (ITelvarenZoomPanViewControllerService zpvc in _zoomPanControllers)
				    {
					    zpvc.ZoomReset();
				    }
			    }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException(
                            "btnZoomReset_Click", ex);
            }
        }

		private void btnZoomIn_Click(object sender, EventArgs e)
		{
            try
            {
			    // The first press only switches the direction to zoom-in; once it is selected,
			    // each further press zooms every controller in.
			    if (btnZoomIn.BackColor != selZoomMode.SelectedButtonBackColor)
			    {
				    SetZoomDirection(true);
			    }
			    else
			    {
				    if (_zoomPanControllers != null)
				    {
					    foreach (ITelvarenZoomPanViewControllerService zpvc in _zoomPanControllers)
					    {
						    zpvc.ZoomIn();
					    }
				    }
			    }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException(
                            "btnZoomIn_Click", ex);
            }
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
		{
            try
            {
			    // Mirrors the zoom-in handler: the first press selects zoom-out and later presses
			    // zoom out.
			    if (btnZoomOut.BackColor != selZoomMode.SelectedButtonBackColor)
			    {
				    SetZoomDirection(false);
			    }
			    else
			    {
				    if (_zoomPanControllers != null)
				    {
					    foreach (ITelvarenZoomPanViewControllerService zpvc in _zoomPanControllers)
					    {
						    zpvc.ZoomOut();
					    }
				    }
			    }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException(
                            "btnZoomOut_Click", ex);
            }
        }

        private void TelvarenZoomPanScreen_MouseMove(object sender, MouseEventArgs e)
		{
            try
            {
			    lock (typeof(Cursor))
                {
			        if (telvarenDisplay.ClientRectangle.Contains(new Point(e.X, e.Y)))
			        {
				        Cursor cursor;

				        if ((e.Button & MouseButtons.Left) != MouseButtons.None)
				        {
					        cursor = __panCursor;
				        }
				        else
				        {
					        cursor = __zoomCursor;
				        }
			        }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException(
                            "TelvarenZoomPanScreen_MouseMove", ex);
            }
        }

        /// <summary>
        /// The selector's choices carry values 0, 1 and 2 for fit, fill and one-to-one, matching
        /// the indices used in the selection handler and InitializeControls. The display and the
        /// screen both send mouse moves to the same handler.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenZoomPanScreen));
			this.telvarenDisplay = new Cognex.Telvaren.Controls.TelvarenViewControl();
			this.btnOK = new Cognex.Telvaren.Controls.TelvarenButton();
			this.selZoomMode = new Cognex.Telvaren.Controls.TelvarenSelector();
			this.btnZoomIn = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnZoomOut = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnZoomReset = new Cognex.Telvaren.Controls.TelvarenButton();
			this.lblPanelTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.SuspendLayout();
			// 
			// telvarenDisplay
			// 
			resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
			this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
			this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
			this.telvarenDisplay.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.Transparent)));
			this.telvarenDisplay.Name = "telvarenDisplay";
			this.telvarenDisplay.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VTop | Cognex.Telvaren.Drawing.TelvarenAlignment.HLeft)));
			this.telvarenDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TelvarenZoomPanScreen_MouseMove);
			// 
			// selZoomMode
			// 
			resources.ApplyResources(this.selZoomMode, "selZoomMode");
			this.selZoomMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.selZoomMode.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			telvarenSelectionOption1.Image = global::Cognex.Telvaren.Components.Properties.Resources.ZoomToFit;
			resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
			telvarenSelectionOption1.Value = 0;
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			telvarenSelectionOption2.Image = global::Cognex.Telvaren.Components.Properties.Resources.ZoomToFill;
			resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
			telvarenSelectionOption2.Value = 1;
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			telvarenSelectionOption3.Image = global::Cognex.Telvaren.Components.Properties.Resources.Zoom1To1;
			resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
			telvarenSelectionOption3.Value = 2;
			this.selZoomMode.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2,
        telvarenSelectionOption3};
			this.selZoomMode.DisabledForeColor = System.Drawing.Color.DarkGoldenrod;
			this.selZoomMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.selZoomMode.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.Transparent)));
			this.selZoomMode.MaxSelections = 3;
			this.selZoomMode.Name = "selZoomMode";
			this.selZoomMode.RenderVertical = true;
			this.selZoomMode.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
			this.selZoomMode.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.selZoomMode.SelectedIndex = 0;
			this.selZoomMode.SelectedValue = 0;
			this.selZoomMode.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VTop | Cognex.Telvaren.Drawing.TelvarenAlignment.HLeft)));
			this.selZoomMode.TextDecoration.DropShadow = true;
			this.selZoomMode.SelectedIndexChanged += new System.EventHandler(this.selZoomMode_SelectedIndexChanged);
			// 
			// btnZoomIn
			// 
			resources.ApplyResources(this.btnZoomIn, "btnZoomIn");
			this.btnZoomIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnZoomIn.Border.IndentSize = 2;
			this.btnZoomIn.Border.Margin = 0;
			this.btnZoomIn.TelvarenDisabledImage = null;
			this.btnZoomIn.DisabledImage = null;
			this.btnZoomIn.Image = global::Cognex.Telvaren.Components.Properties.Resources.ZoomIn;
			this.btnZoomIn.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.ShrinkToFit)));
			this.btnZoomIn.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnZoomIn.Latched = false;
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.Pushed = false;
			this.btnZoomIn.PushedBackgroundImage = null;
			this.btnZoomIn.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VTop | Cognex.Telvaren.Drawing.TelvarenAlignment.HLeft)));
			this.btnZoomIn.TextDecoration.DropShadow = true;
			this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
			// 
			// btnZoomOut
			// 
			resources.ApplyResources(this.btnZoomOut, "btnZoomOut");
			this.btnZoomOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnZoomOut.Border.IndentSize = 2;
			this.btnZoomOut.Border.Margin = 0;
			this.btnZoomOut.TelvarenDisabledImage = null;
			this.btnZoomOut.DisabledImage = null;
			this.btnZoomOut.Image = global::Cognex.Telvaren.Components.Properties.Resources.ZoomOut;
			this.btnZoomOut.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.ShrinkToFit)));
			this.btnZoomOut.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnZoomOut.Latched = false;
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Pushed = false;
			this.btnZoomOut.PushedBackgroundImage = null;
			this.btnZoomOut.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VTop | Cognex.Telvaren.Drawing.TelvarenAlignment.HLeft)));
			this.btnZoomOut.TextDecoration.DropShadow = true;
			this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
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
			this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.Transparent)));
			this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnCancel.Latched = false;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Pushed = false;
			this.btnCancel.PushedBackgroundImage = null;
			this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VTop | Cognex.Telvaren.Drawing.TelvarenAlignment.HLeft)));
			this.btnCancel.TextDecoration.DropShadow = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnZoomReset
			// 
			resources.ApplyResources(this.btnZoomReset, "btnZoomReset");
			this.btnZoomReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnZoomReset.Border.IndentSize = 2;
			this.btnZoomReset.Border.Margin = 0;
			this.btnZoomReset.TelvarenDisabledImage = null;
			this.btnZoomReset.DisabledImage = null;
			this.btnZoomReset.Image = global::Cognex.Telvaren.Components.Properties.Resources.ZoomReset;
			this.btnZoomReset.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.ShrinkToFit)));
			this.btnZoomReset.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnZoomReset.Latched = false;
			this.btnZoomReset.Name = "btnZoomReset";
			this.btnZoomReset.Pushed = false;
			this.btnZoomReset.PushedBackgroundImage = null;
			this.btnZoomReset.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VTop | Cognex.Telvaren.Drawing.TelvarenAlignment.HLeft)));
			this.btnZoomReset.TextDecoration.DropShadow = true;
			this.btnZoomReset.Click += new System.EventHandler(this.btnZoomReset_Click);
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
			this.btnOK.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.Transparent)));
			this.btnOK.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnOK.Latched = false;
			this.btnOK.Name = "btnOK";
			this.btnOK.Pushed = false;
			this.btnOK.PushedBackgroundImage = null;
			this.btnOK.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VTop | Cognex.Telvaren.Drawing.TelvarenAlignment.HLeft)));
			this.btnOK.TextDecoration.DropShadow = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblPanelTitle
			// 
			resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
			this.lblPanelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
			this.lblPanelTitle.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
			this.lblPanelTitle.Border.Inset = true;
			this.lblPanelTitle.Border.Margin = 0;
			this.lblPanelTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedRectangle;
			this.lblPanelTitle.Border.Size = 0;
			this.lblPanelTitle.TelvarenImage = null;
			this.lblPanelTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblPanelTitle.Image = null;
			this.lblPanelTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter) 
            | Cognex.Telvaren.Drawing.TelvarenAlignment.Transparent)));
			this.lblPanelTitle.Name = "lblPanelTitle";
			this.lblPanelTitle.TabStop = false;
			this.lblPanelTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HLeft)));
			this.lblPanelTitle.TextDecoration.DropShadow = true;
			// 
			// TelvarenZoomPanScreen
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
			this.Controls.Add(this.lblPanelTitle);
			this.Controls.Add(this.btnZoomReset);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnZoomOut);
			this.Controls.Add(this.btnZoomIn);
			this.Controls.Add(this.selZoomMode);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.telvarenDisplay);
			this.Name = "TelvarenZoomPanScreen";
			resources.ApplyResources(this, "$this");
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TelvarenZoomPanScreen_MouseMove);
			this.ResumeLayout(false);

		}
	}

	/// <summary>
	/// Plain value holder for one view's ROI size, offset, zoom mode and address; the default
	/// constructor gives empty vectors and manual mode.
	/// </summary>
	public class TelvarenZoomPanSettings
	{
		private TelvarenVector2F _roiSize = TelvarenVector2F.Empty;
		private TelvarenVector2F _offset = TelvarenVector2F.Empty;
		private TelvarenZoomMode _zoomMode = TelvarenZoomMode.Manual;
		private string _address;

		public TelvarenZoomPanSettings()
		{

		}

		/// <summary>
		/// Copies the service's current values; a null service throws a NullReferenceException
		/// here.
		/// </summary>
		public TelvarenZoomPanSettings(string address, ITelvarenZoomPanSettingsService settings)
		{
			ROISize = settings.ROISize;
			Offset = settings.Offset;
			ZoomMode = settings.ZoomMode;
			Address = address;
		}

		/// <summary>
		/// Copies each property from another instance; a null argument throws.
		/// </summary>
		public TelvarenZoomPanSettings(TelvarenZoomPanSettings other)
		{
			ROISize = other.ROISize;
			Offset = other.Offset;
			ZoomMode = other.ZoomMode;
			Address = other.Address;
		}

		public TelvarenVector2F ROISize
		{
			get { return _roiSize; }
			set { _roiSize = value; }
		}

		public TelvarenVector2F Offset
		{
			get { return _offset; }
			set { _offset = value; }
		}

		public TelvarenZoomMode ZoomMode
		{
			get { return _zoomMode; }
			set { _zoomMode = value; }
		}

		public string Address
		{
			get { return _address; }
			set { _address = value; }
		}
	}
}
