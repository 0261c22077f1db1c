/*
 * Hosts a view full-screen so the user can edit the selected handle of a graphics view found
 * inside it, and closes with a dialog result picked from a column of buttons. Show builds the
 * screen, makes the view's disposal close it, and runs InitializeView before handing it to the
 * container. InitializeView finds the graphics view, subscribes to its handle-selection and
 * handle-move events, and builds the buttons. From then on those events, the nudge buttons, the
 * number editors and the keys keep the feedback values and the OK button's enabled state current.
 * A static list of open instances lets Cancel close every one of them. Zoom/pan settings captured
 * on the first zoom-pan visit are put back when the screen closes.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Components.Properties;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;



namespace Cognex.Telvaren.Components.Internal
{
    [System.CLSCompliant(false)]
    public partial class TelvarenViewEditScreen : TelvarenScreen
    {
        /// <summary>
        /// Vertical gap, in pixels, left between the stacked dialog buttons that AddButtonIfEnabled
        /// places.
        /// </summary>
        private const int ButtonPadding = 2;
        /// <summary>
        /// Bit flags of TelvarenDialogResult. ShowButtons makes one button for each flag it checks
        /// that is set here.
        /// </summary>
        private TelvarenDialogResult _buttons;

        /// <summary>
        /// First graphics view found in the edited view, or null. When it is null, ShowButtons
        /// disposes the nudge group and the off-image label, and UpdateControls does nothing.
        /// </summary>
        TelvarenGraphicsView _graphicsView;
        /// <summary>
        /// Every constructed screen that has not yet been disposed. The constructor adds to it,
        /// Dispose removes from it, and the static Cancel walks it.
        /// </summary>
        private static System.Collections.Generic.List<TelvarenViewEditScreen> __activeInstances = new System.Collections.Generic.List<TelvarenViewEditScreen>();

        /// <summary>
        /// Icon for btnNextHandle when no handle is selected or when the graphics view throws while
        /// drawing a handle icon.
        /// </summary>
        private ITelvarenImage _defaultNextHandleIcon = Cognex.Telvaren.Imaging.Implementation.TelvarenImage.CacheBitmap(Properties.Resources.NextHandle);

        /// <summary>
        /// Buttons made by AddButtonIfEnabled. Each ShowButtons call disposes and forgets them
        /// before making new ones.
        /// </summary>
        private System.Collections.Generic.List<TelvarenButton> _dynamicButtons = new System.Collections.Generic.List<TelvarenButton>();

        /// <summary>
        /// Handle whose HandleMoved event this screen is subscribed to. It must be unsubscribed
        /// before it is replaced or before the screen goes away.
        /// </summary>
        private ITelvarenEditableGraphicHandle _activeHandle = null;
        /// <summary>
        /// The OK button, if _buttons asked for one. UpdateControls enables it only while the
        /// graphics fit the edit bounds.
        /// </summary>
        private TelvarenButton _btnOK = null;

        // holds a reference to the view
        ComponentModel.Implementation.TelvarenReferenceHandle<View.ITelvarenView> _editViewHandle = new ComponentModel.Implementation.TelvarenReferenceHandle<View.ITelvarenView>();

        // Store the "Original" zoom pan setting so any changes can be
        // restored onClosed.
        private TelvarenZoomPanSettings[] _originalZoomPanSettings = null;

        // cache the parameters of the active handle
        private ITelvarenEditableNumber[] _activeHandleParameters = null;

        /// <summary>
        /// Default screen: OK and Cancel buttons and no title, so the title label starts hidden.
        /// </summary>
        public TelvarenViewEditScreen()
            : this(TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null)
        {
        }

        /// <summary>
        /// Builds the controls and remembers the buttons. It does not lay them out; InitializeView
        /// does that once it knows whether a graphics view exists.
        /// </summary>
        private TelvarenViewEditScreen(TelvarenDialogResult buttons, string title)
        {
            // Must run first, because the labels and button groups used below are created here.
            InitializeComponent();

            lblPanelTitle.Text = title;
            // An empty or null title hides the header. ShowButtons later disposes the label when
            // no graphics view exists.
            lblPanelTitle.Visible = !string.IsNullOrEmpty(title);

            // Assigned to the field rather than the Buttons property, so ShowButtons is not run
            // before the view is known.
            _buttons = buttons;

            // Registered so the static Cancel can reach this screen. Dispose takes it out again.
            __activeInstances.Add(this);
        }

        /// <summary>
        /// Displays a <see cref="TelvarenViewEditScreen"/>.  This fills the entire screen parent with a child edit screen that manipulates the passed in view.
        /// </summary>
        /// <param name="parent">ITelvarenScreenContainer that will receive this TelvarenViewEditScreen.</param>
        /// <param name="view">ITelvarenView that will be manipulated.</param>
        /// <param name="title">The panel header.</param>
        /// <param name="buttons">The buttons that will appear on the panel.</param>
        /// <param name="onClosed">TelvarenScreenClosedHandler that will be invoked onClosed.</param>
        public static void Show(UserInterface.ITelvarenScreenContainer parent, ITelvarenView view, string title, TelvarenDialogResult buttons, UserInterface.TelvarenScreenClosedHandler onClosed)
        {
            var screen = new TelvarenViewEditScreen(buttons, title);
            screen.QuickTransition = true;

            // If the edited view is disposed while the screen is still open, the screen closes
            // itself with Finished. The IsClosed check avoids closing it twice. The handler is
            // removed when the screen is disposed, so the view does not keep it alive.
            EventHandler viewDisposed = (sender, e) =>
            {
                if (screen.IsClosed == false)
                    screen.Close(TelvarenDialogResult.Finished);
            };
            view.Disposed += viewDisposed;
            screen.Disposed += (sender, e) => view.Disposed -= viewDisposed;

            // The view is wired up and the buttons are built before the container shows the
            // screen.
            screen.InitializeView(view);

            parent.ShowScreen(screen, onClosed);
        }

        /// <summary>
        /// Order matters here. _graphicsView must be set before SelectedHandle is read, because
        /// that property reads it, and before ShowButtons, which keeps or disposes the nudge
        /// controls depending on it.
        /// </summary>
        private void InitializeView(ITelvarenView view)
        {
            // This handle is what key handling, zoom/pan and the pan/zoom restore later read the
            // view back from.
            this._editViewHandle.Set(view);
            this.telvarenViewControl1.View = view;

            this._graphicsView = this.FindGraphicsView(view);
            this._activeHandle = this.SelectedHandle;

            if (this._activeHandle != null)
            {
                this._activeHandle.HandleMoved += new EventHandler(_activeHandle_HandleMoved);
                // Parameters are cached here so the first UpdateNudgeButtons call, through
                // ShowButtons, can set up the number editors.
                this._activeHandleParameters = this._activeHandle.GetParameters();
            }

            if(this._graphicsView != null)
            {
                this._graphicsView.SelectedHandleChanged += new EventHandler(_graphicsView_SelectedHandleChanged);
                // The handle is given the graphics view's frame bounds as its bounds whenever it
                // becomes active. The selection-change handler does the same.
                if (this._activeHandle != null)
                    this._activeHandle.Bounds = this._graphicsView.FrameBounds;
            }

            this.ShowButtons();
            this.UpdateControls();
        }

        /// <summary>
        /// Below 480 pixels of height, OK and Cancel shrink to 50x50 icon-only squares in the
        /// bottom-right corner of grpButtons. Example: with grpButtons 200 wide and 600 high, OK
        /// goes to (100,550) and Cancel to (150,550). Other dialog buttons are left as they are.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (this.Height < 480)
            {
                if (this._graphicsView != null)
                {
                    foreach (TelvarenButton button in this._dynamicButtons)
                    {
                        if (button.Name == "btnOK")
                        {
                            // Only true the first time after ShowButtons, because the text is
                            // cleared just below. So the off-image label is moved and reshaped
                            // once for each button set.
                            if (button.Text.Length > 0)
                            {
                                this.lblOffImage.Border = new TelvarenBorder(TelvarenBorderShape.Rectangle, TelvarenBorderEffect.Raised, 4, 1, 0, true);

                                // The label is 112 high and starts 160 above grpButtons.Bottom, so
                                // it ends 48 above that value.
                                this.lblOffImage.Top = this.grpButtons.Bottom - 160;
                                this.lblOffImage.Height = 112;
                            }
                            button.Text = "";
                            button.ImageAlign = TelvarenAlignment.MiddleCenter;
                            button.Bounds = (new System.Drawing.Rectangle(this.grpButtons.Width - 100, this.grpButtons.Height - 50, 50, 50));
                        }
                        else if (button.Name == "btnCancel")
                        {
                            button.Text = "";
                            button.ImageAlign = TelvarenAlignment.MiddleCenter;
                            button.Bounds = (new System.Drawing.Rectangle(this.grpButtons.Width - 50, this.grpButtons.Height - 50, 50, 50));
                        }
                    }
                }
            }

            base.OnResize(e);
        }

        // abort all instances of this edit screen
        public static void Cancel(TelvarenDialogResult result)
        {
            foreach (TelvarenViewEditScreen screen in __activeInstances)
            {
                screen.Close(result);
            }
        }

        protected override void OnClosed()
        {
            // Pan/zoom is restored before the base close logic runs.
            RestoreOriginalPanZoomSettings();
            base.OnClosed();
        }

        /// <summary>
        /// Unsubscribes from the graphics view and the active handle, so those objects stop calling
        /// into a disposed screen. It also takes the screen out of the static list. Failures are
        /// logged rather than thrown, so base.Dispose still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if(this.components != null)
                        this.components.Dispose();

                    if (this._graphicsView != null)
                    {
                        this._graphicsView.SelectedHandleChanged -= _graphicsView_SelectedHandleChanged;
                        this._graphicsView = null;
                    }

                    if (this._activeHandle != null)
                    {
                        this._activeHandle.HandleMoved -= _activeHandle_HandleMoved;
                        this._activeHandle = null;
                    }

                    if (this.btnZero != null)
                    {
                        // btnZero serves as the appearance template for the dynamic buttons.
                        // ShowButtons clears it from grpButtons and never adds it back, so it is
                        // disposed explicitly here.
                        this.btnZero.Dispose();
                        this.btnZero = null;
                    }

                    if (TelvarenViewEditScreen.__activeInstances.Contains(this))
                    {
                        TelvarenViewEditScreen.__activeInstances.Remove(this);
                    }
                    
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("TelvarenViewEditScreen.Dispose", ex);
                }
            }
            

            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves the HandleMoved subscription from the old handle to the new one. It then gives the
        /// new handle the frame bounds, caches its parameters and rebuilds the nudge panel for it.
        /// </summary>
        void _graphicsView_SelectedHandleChanged(object sender, EventArgs e)
        {
            if (this._activeHandle != null)
            {
                // A newly created delegate removes the earlier subscription, because delegates
                // compare equal by target and method.
                this._activeHandle.HandleMoved -= new EventHandler(_activeHandle_HandleMoved);
                this._activeHandleParameters = null;
            }

            this._activeHandle = this.SelectedHandle;

            if (this._activeHandle != null)
            {
                this._activeHandle.HandleMoved += new EventHandler(_activeHandle_HandleMoved);
                this._activeHandle.Bounds = this._graphicsView.FrameBounds;
                this._activeHandleParameters = this._activeHandle.GetParameters();
            }

            this.UpdateNudgeButtons();
        }

        /// <summary>
        /// After a handle moves, the editors are loaded with its new parameter values and the OK
        /// state is checked again.
        /// </summary>
        void _activeHandle_HandleMoved(object sender, EventArgs e)
        {
            this.UpdateFeedback();
            this.UpdateControls();
        }

        /// <summary>
        /// Changing this value rebuilds the button column. Setting the same value again does
        /// nothing.
        /// </summary>
        private TelvarenDialogResult Buttons
        {
            get { return this._buttons; }
            set
            {
                if (this._buttons != value)
                {
                    this._buttons = value;
                    this.ShowButtons();
                }
            }
        }

        /// <summary>
        /// Rebuilds grpButtons from scratch: designer children are re-added or disposed depending
        /// on _graphicsView, then the dialog buttons are stacked upward from the group's bottom
        /// edge. Errors are logged and the method returns.
        /// </summary>
        private void ShowButtons()
        {
            if (IsDisposed) return;
            try
            {
                // Running bottom edge. Each added button moves it up by its height plus
                // ButtonPadding.
                int y = this.grpButtons.Height; // bottom of area for buttons

                // Removes every child, btnZero included. Only what is added back below stays in
                // the group.
                this.grpButtons.Controls.Clear();

                foreach (var btn in this._dynamicButtons)
                    btn.Dispose();
                
                this._dynamicButtons.Clear();

                // With a graphics view, the nudge group and the off-image label stay and the title
                // is dropped. Without one, the reverse holds, and the title is kept only if it has
                // text.
                if (this._graphicsView != null)
                {
                    if (this.grpNudgeButtons != null)
                    {
                        this.grpButtons.Controls.Add(this.grpNudgeButtons);
                    }
                    if (this.lblOffImage != null)
                    {
                        this.grpButtons.Controls.Add(this.lblOffImage);
                    }
                    if (this.lblPanelTitle != null)
                    {
                        this.lblPanelTitle.Dispose();
                        this.lblPanelTitle = null;
                    }
                }
                else
                {
                    if (this.grpNudgeButtons != null)
                    {
                        this.grpNudgeButtons.Dispose();
                        this.grpNudgeButtons = null;
                    }
                    if (lblOffImage != null)
                    {
                        this.lblOffImage.Dispose();
                        this.lblOffImage = null;
                    }
                    if (lblPanelTitle != null && !string.IsNullOrEmpty(lblPanelTitle.Text))
                    {
                        this.grpButtons.Controls.Add(this.lblPanelTitle);
                    }
                    else if (lblPanelTitle != null)
                    {
                        this.lblPanelTitle.Dispose();
                        this.lblPanelTitle = null;
                    }
                }

                // Cleared so the field does not keep pointing at an OK button that was just
                // disposed.
                _btnOK = null;

                // The first button added sits lowest. Example: for OK|Cancel with 50-high buttons
                // in a 600-high group, Cancel's top is 548 and OK's is 496.
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Cancel, Strings.Cancel, Resources.XMark);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Aborted, Strings.Abort, Resources.XMark);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.OK, Strings.OK, Resources.CheckMark);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.No, Strings.No, Resources.XMark);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Yes, Strings.Yes, Resources.CheckMark);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Finished, Strings.Finish, Resources.CheckMark);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Ignored, Strings.Ignore, Resources.XMark);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Menu, Strings.Menu, Resources.arrowMenu);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Next, Strings.Next, Resources.arrowNext);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Previous, Strings.Previous, Resources.arrowPrevious);
                AddButtonIfEnabled(ref y, TelvarenDialogResult.Retry, Strings.Retry, Resources.Refresh);

                this.UpdateNudgeButtons();
                this.UpdateControls();
            }
            catch(Exception ex)
            {
                TelvarenApplication.LogCriticalException("ShowButtons", ex);
            }
        }

        /// <summary>
        /// Points the next-handle button at the active handle and shows only the direction buttons
        /// that handle allows. It then moves the zoom/pan button, resizes the group to fit, and
        /// sets up the number editors. It returns at once when the nudge group has been disposed.
        /// </summary>
        private void UpdateNudgeButtons()
        {
            if(this.grpNudgeButtons == null)
                return;

            if (this._activeHandle != null)
            {
                this.btnNextHandle.Text = this._activeHandle.DisplayName;
                // The icon comes from the graphics view for the handle's change mode. Any
                // exception falls back to the default icon.
                try { this.btnNextHandle.TelvarenButtonImage = this._graphicsView.GetHandleIcon(this._activeHandle.ChangeMode, new TelvarenColor(255, 182, 16)); }
                catch
                {
                    this.btnNextHandle.TelvarenButtonImage = this._defaultNextHandleIcon;
                }
            }
            else
            {
                this.btnNextHandle.Text = Strings.SelectHandle;
                this.btnNextHandle.TelvarenButtonImage = this._defaultNextHandleIcon;
            }

            var handleDirections = this._activeHandle != null ? this._activeHandle.NudgeDirections : TelvarenCardinalDirections.None;            
            
            this.grpNudgeButtons.Enabled = this.grpNudgeButtons.Visible = this._graphicsView != null;
            // With no nudge directions, zoom/pan moves up into the empty grid's first row.
            // Otherwise it sits below nedFeedback1 with the grid's row gap. Example: NW bottom 60
            // and W top 64 give a gap of 4; nedFeedback1 bottom 200 then puts zoom/pan at 204.
            if(handleDirections == TelvarenCardinalDirections.None)
            {
                this.btnZoomPan.Top = this.btnNudgeNW.Top;                
            }
            else
            {
                this.btnZoomPan.Top = this.nedFeedback1.Bottom + this.btnNudgeW.Top - this.btnNudgeNW.Bottom;
            }

            // The group grows or shrinks to end at the zoom/pan button plus its border thickness.
            this.grpNudgeButtons.Height = this.btnZoomPan.Bottom - this.grpNudgeButtons.Top + this.grpNudgeButtons.Border.TotalSize;

            // Each button is both enabled and visible only when its flag is set in the handle's
            // directions.
            this.btnNudgeNW.Enabled = this.btnNudgeNW.Visible = (handleDirections & TelvarenCardinalDirections.NorthWest) != 0;
            this.btnNudgeN.Enabled = this.btnNudgeN.Visible = (handleDirections & TelvarenCardinalDirections.N) != 0;
            this.btnNudgeNE.Enabled = this.btnNudgeNE.Visible = (handleDirections & TelvarenCardinalDirections.NorthEast) != 0;
            
            this.btnNudgeE.Enabled = this.btnNudgeE.Visible = (handleDirections & TelvarenCardinalDirections.E) != 0;
            this.btnNudgeSE.Enabled = this.btnNudgeSE.Visible = (handleDirections & TelvarenCardinalDirections.SouthEast) != 0;
            
            this.btnNudgeS.Enabled = this.btnNudgeS.Visible = (handleDirections & TelvarenCardinalDirections.S) != 0;
            this.btnNudgeSW.Enabled = this.btnNudgeSW.Visible = (handleDirections & TelvarenCardinalDirections.SouthWest) != 0;
            this.btnNudgeW.Enabled = this.btnNudgeW.Visible = (handleDirections & TelvarenCardinalDirections.W) != 0;

            this.btnNudgeCW.Enabled = this.btnNudgeCW.Visible = (handleDirections & TelvarenCardinalDirections.Clockwise) != 0;
            this.btnNudgeCCW.Enabled = this.btnNudgeCCW.Visible = (handleDirections & TelvarenCardinalDirections.CounterClockwise) != 0;

            this.btnNudgeBendDown.Enabled = this.btnNudgeBendDown.Visible = (handleDirections & TelvarenCardinalDirections.BendDown) != 0;
            this.btnNudgeBendUp.Enabled = this.btnNudgeBendUp.Visible = (handleDirections & TelvarenCardinalDirections.BendUp) != 0;

            // One parameter uses the single editor nedFeedback1. Two or more use the pair 2a/2b,
            // and parameters past the second get no editor. No parameters hide all three editors.
            if (this._activeHandleParameters != null && this._activeHandleParameters.Length > 0)
            {
                if (this._activeHandleParameters.Length == 1)
                {
                    this.SetupParameterButton(this.nedFeedback1, this._activeHandleParameters[0]);
                    this.SetupParameterButton(this.nedFeedback2a, null);
                    this.SetupParameterButton(this.nedFeedback2b, null);
                }
                else
                {
                    this.SetupParameterButton(this.nedFeedback1, null);
                    this.SetupParameterButton(this.nedFeedback2a, this._activeHandleParameters[0]);
                    this.SetupParameterButton(this.nedFeedback2b, this._activeHandleParameters[1]);
                }
            }
            else
            {
                this.SetupParameterButton(this.nedFeedback1, null);
                this.SetupParameterButton(this.nedFeedback2a, null);
                this.SetupParameterButton(this.nedFeedback2b, null);
            }
        }

        /// <summary>
        /// Reads the parameters fresh from the handle and writes only their values. Prompts, ranges
        /// and steps are set by SetupParameterButton when the selection changes. Nothing is written
        /// when the handle has no parameters.
        /// </summary>
        private void UpdateFeedback( )
        {
            this._activeHandleParameters = this._activeHandle != null ? this._activeHandle.GetParameters() : null;
            if (this._activeHandleParameters == null || this._activeHandleParameters.Length == 0)
                return;

            if (this._activeHandleParameters.Length == 1)
            {
                this.nedFeedback1.Value = this._activeHandleParameters[0].Value;
            }
            else
            {
                this.nedFeedback2a.Value = this._activeHandleParameters[0].Value;
                this.nedFeedback2b.Value = this._activeHandleParameters[1].Value;
            }
        }

        /// <summary>
        /// A null parameter hides and disables the editor. Otherwise the editor takes the
        /// parameter's prompt, precision, range and step, and its value is set last.
        /// </summary>
        private void SetupParameterButton(TelvarenEditNumberControl ned, ITelvarenEditableNumber num)
        {
            if (num == null)
            {
                ned.Visible = ned.Enabled = false;
                return;
            }

            ned.TextFormat = num.Prompt;
            ned.DecimalPlaces = num.DecimalPlaces;
            ned.MinimumValue = num.Minimum;
            ned.MaximumValue = num.Maximum;
            ned.StepSize = num.StepSize;
            ned.Value = num.Value;

            ned.Visible = ned.Enabled = true;
        }

        /// <summary>
        /// A button is added only when every bit of result is set in _buttons. Its Tag carries the
        /// result for btn_Click and PressButton. Its name becomes "btn" plus the result name, e.g.
        /// "btnOK" and "btnCancel", which OnResize matches on.
        /// </summary>
        private void AddButtonIfEnabled(ref int bottom, TelvarenDialogResult result, string text, System.Drawing.Bitmap image)
        {
            if ((this._buttons & result) == result)
            {
                // Built from the btnZero template through the copy constructor, so each dialog
                // button shares its look.
                TelvarenButton newButton = new TelvarenButton(this.btnZero);

                newButton.Tag = result;
                // Moved up before placing, so the button sits just above the previous one.
                bottom -= newButton.Height + ButtonPadding;
                newButton.Top = bottom;
                newButton.Visible = true;
                newButton.Text = text;
                newButton.Image = image;
                newButton.Click += new EventHandler(this.btn_Click);
                newButton.Name = "btn" + result.ToString();
                if (result == TelvarenDialogResult.OK)
                    this._btnOK = newButton;

                this.grpButtons.Controls.Add(newButton);

                this._dynamicButtons.Add(newButton);
            }
        }

        #region Button handlers
        private void btn_Click(object sender, EventArgs e)
        {
            // Closes the screen with the result stored in the clicked button's Tag.
            this.Close((TelvarenDialogResult)((TelvarenButton)sender).Tag);
        }

        /// <summary>
        /// Only asks the graphics view to cycle the selection. This screen updates itself only
        /// through its SelectedHandleChanged subscription.
        /// </summary>
        private void btnNextHandle_Click(object sender, EventArgs e)
        {
            if(this._graphicsView != null)
                this._graphicsView.SelectNextVisibleHandle();
        }

        /// <summary>
        /// Each nudge handler passes its single direction flag to NudgeActiveHandle.
        /// </summary>
        private void btnNudgeNW_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.NorthWest);
        }

        private void btnNudgeN_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.N);
        }

        private void btnNudgeNE_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.NorthEast);
        }

        private void btnNudgeE_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.E);
        }

        private void btnNudgeSE_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.SouthEast);
        }

        private void btnNudgeS_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.S);
        }

        private void btnNudgeSW_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.SouthWest);
        }

        private void btnNudgeW_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.W);
        }

        private void btnNudgeCW_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.Clockwise);
        }

        private void btnNudgeCCW_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.CounterClockwise);
        }

        private void btnNudgeBendUp_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.BendUp);
        }

        private void btnNudgeBendDown_Click(object sender, EventArgs e)
        {
            this.NudgeActiveHandle(TelvarenCardinalDirections.BendDown);
        }
        #endregion
        /// <summary>
        /// Depth-first search in GetViews order that returns the first graphics view found, going
        /// into nested aggregates. Example: an aggregate holding [image view, aggregate[graphics
        /// view]] returns the nested graphics view. Any other view type gives null.
        /// </summary>
        private TelvarenGraphicsView FindGraphicsView(ITelvarenView view)
        {
            if (view is TelvarenGraphicsView)
            {
                return view as TelvarenGraphicsView;
            }

            if (view is TelvarenAggregateView)
            {
                foreach (var subView in (view as TelvarenAggregateView).GetViews())
                {
                    if (subView is TelvarenGraphicsView)
                    {
                        return subView as TelvarenGraphicsView;
                    }
                    else if (subView is TelvarenAggregateView)
                    {
                        var nestedGraphicsView = this.FindGraphicsView(subView);
                        if (nestedGraphicsView != null)
                            return nestedGraphicsView;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Null when there is no graphics view. Otherwise it is whatever handle the graphics view
        /// reports as selected.
        /// </summary>
        private ITelvarenEditableGraphicHandle SelectedHandle
        {
            get
            {
                return (this._graphicsView == null) ? null : this._graphicsView.SelectedHandle;
            }
        }

        /// <summary>
        /// Nudges by a step of 1.00 in the given direction. Any exception from the nudge is
        /// discarded, and the OK state and off-image label are refreshed either way.
        /// </summary>
        private void NudgeActiveHandle(TelvarenCardinalDirections dir)
        {
            try
            {
                this._activeHandle.Nudge(1.00f, dir);
            }
            catch
            { }
            finally
            {
                this.UpdateControls();
            }
        }

        /// <summary>
        /// OK is allowed when EditBounds is empty, meaning no limit, or when it fully contains the
        /// graphics bounding box. Example: edit bounds 640x480 at the origin and a box reaching
        /// x=700 disable OK and show the off-image label. Nothing changes when there is no graphics
        /// view.
        /// </summary>
        private void UpdateControls()
        {
            if (IsDisposed) return;
            if (this._graphicsView != null)
            {
                var rect = this._graphicsView.EditBounds;
                bool ok = rect.IsEmpty || rect.Contains(this._graphicsView.BoundingBox);
                if (this._btnOK != null)
                    this._btnOK.Enabled = ok;
                this.lblOffImage.Visible = !ok;

                if (this.grpNudgeButtons != null)
                    this.grpNudgeButtons.Visible = true;
            }            
        }

        #region key handling
        /// <summary>
        /// KeyPress and KeyDown both go through HandleKeystroke. The event counts as handled only
        /// if that returns true, and exceptions are logged.
        /// </summary>
        private void scrn_KeyPressed(object sender, KeyPressEventArgs e)
        {
            try
            {
                e.Handled = HandleKeystroke(this.Keystroke(e));
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_KeyPressed", ex);
            }
        }

        private void scrn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                e.Handled = HandleKeystroke(this.Keystroke(e));
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("txtEntry_KeyDown", ex);
            }
        }

        /// <summary>
        /// The edited view gets the key first. If it declines, keys map to dialog results in
        /// priority order: Enter tries OK, then Finished, then Yes; Escape tries Cancel, then
        /// Aborted, then No; Right, Left and Up press Next, Previous and Menu. Any exception yields
        /// false.
        /// </summary>
        private bool HandleKeystroke(TelvarenKeystroke ks)
        {
            try
            {
                var view = this._editViewHandle.Get();
                if (view != null)
                {
                    if (view.OnKeystroke(ks))
                    {
                        return true;
                    }
                }

                bool handled = false;
                switch (ks.TelvarenKey)
                {
                    case TelvarenKeys.Enter:
                        handled = (this.PressButton(TelvarenDialogResult.OK) || this.PressButton(TelvarenDialogResult.Finished) || this.PressButton(TelvarenDialogResult.Yes));
                        break;
                    case TelvarenKeys.Escape:
                        handled = this.PressButton(TelvarenDialogResult.Cancel) || this.PressButton(TelvarenDialogResult.Aborted) || this.PressButton(TelvarenDialogResult.No);
                        break;
                    case TelvarenKeys.Right:
                        handled = this.PressButton(TelvarenDialogResult.Next);
                        break;
                    case TelvarenKeys.Left:
                        handled = this.PressButton(TelvarenDialogResult.Previous);
                        break;
                    case TelvarenKeys.Up:
                        handled = this.PressButton(TelvarenDialogResult.Menu);
                        break;
                }

                if (handled)
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Closes only through a button that is present, enabled and visible. So while
        /// UpdateControls has OK disabled, Enter moves on to Finished or Yes.
        /// </summary>
        private bool PressButton(TelvarenDialogResult result)
        {
            foreach (Control con in this.grpButtons.Controls)
            {
                if (con is TelvarenButton)
                {
                    var cnxbtn = con as TelvarenButton;
                    if ((TelvarenDialogResult)cnxbtn.Tag == result && cnxbtn.Enabled && cnxbtn.Visible)
                    {
                        this.Close(result);
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        private void scrn_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// While the zoom/pan screen is open, editing is turned off and the selection is cleared.
        /// The prior selection and handle are saved and put back when that screen closes.
        /// </summary>
        private void btnZoomPan_Click(object sender, EventArgs e)
        {
            try
            {
                int[] initialSelectedIndices = null;
                ITelvarenEditableGraphicHandle initialSelectedHandle = null;
                if (this._graphicsView != null)
                {
                    initialSelectedIndices = this._graphicsView.SelectedIndices;
                    initialSelectedHandle = this._graphicsView.SelectedHandle;
                    this._graphicsView.AllowEditing = false;
                    this._graphicsView.SelectedIndices = null;
                }
                // Built on the edited view, read again from the handle so the current view is
                // used.
                var zp = new TelvarenZoomPanScreen(this._editViewHandle.Get());
                
                // store for restoration onClosed. -Don't store if already stored -so can restore to actual original
                if(this._originalZoomPanSettings == null)
                    this._originalZoomPanSettings = zp.ValidZoomPanSettings;

                // On return, selection and editing are restored, and the view is assigned again to
                // the view control.
                this.ScreenContainer.ShowScreen(zp, result =>
                {
                    if (this._graphicsView != null)
                    {
                        this._graphicsView.SelectedIndices = initialSelectedIndices;
                        this._graphicsView.SelectedHandle = initialSelectedHandle;
                        this._graphicsView.AllowEditing = true;
                    }
                    this.telvarenViewControl1.View = this._editViewHandle.Get();
                });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnZoomPan_Click", ex);
            }
        }

        // restore the initial pan-zoom settings of edit screen invocation
        private void RestoreOriginalPanZoomSettings()
        {
            if (this._originalZoomPanSettings != null)
            {
                try
                {
                    var zp = new TelvarenZoomPanScreen(this._editViewHandle.Get());
                    zp.RestorePanZoomSettings(this._originalZoomPanSettings);
                    zp.Dispose();
                    this.telvarenViewControl1.View = this._editViewHandle.Get();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes the edited value to parameter 0, then reads every parameter back from the handle
        /// into the editors.
        /// </summary>
        private void nedFeedback1_ValueEdited(object sender, EventArgs e)
        {
            if (this._activeHandle != null)
            {
                this._activeHandle.SetParameter(0, this.nedFeedback1.Value);
                this.UpdateFeedback();
            }
        }

        private void nedFeedback2a_ValueEdited(object sender, EventArgs e)
        {
            if (this._activeHandle != null)
            {
                // The first of the two editors also maps to parameter 0. Only the single-editor
                // and paired layouts differ.
                this._activeHandle.SetParameter(0, this.nedFeedback2a.Value);
                this.UpdateFeedback();
            }
        }

        private void nedFeedback2b_ValueEdited(object sender, EventArgs e)
        {
            if (this._activeHandle != null)
            {
                // The second editor of the pair writes parameter 1, then reads the values back
                // from the handle.
                this._activeHandle.SetParameter(1, this.nedFeedback2b.Value);
                this.UpdateFeedback();
            }
        }        
    }
}
