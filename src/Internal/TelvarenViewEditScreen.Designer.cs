namespace Cognex.Telvaren.Components.Internal
{
    partial class TelvarenViewEditScreen
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenViewEditScreen));
            this.grpButtons = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpNudgeButtons = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnZoomPan = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNextHandle = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeBendUp = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeBendDown = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeNW = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeN = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeCCW = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeCW = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeNE = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeW = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeE = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeSE = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeSW = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNudgeS = new Cognex.Telvaren.Controls.TelvarenButton();
            this.nedFeedback2b = new Cognex.Telvaren.Controls.TelvarenEditNumberControl();
            this.nedFeedback2a = new Cognex.Telvaren.Controls.TelvarenEditNumberControl();
            this.nedFeedback1 = new Cognex.Telvaren.Controls.TelvarenEditNumberControl();
            this.lblPanelTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblOffImage = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnZero = new Cognex.Telvaren.Controls.TelvarenButton();
            this.telvarenViewControl1 = new Cognex.Telvaren.Controls.TelvarenViewControl();
            this.grpButtons.SuspendLayout();
            this.grpNudgeButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpButtons
            // 
            resources.ApplyResources(this.grpButtons, "grpButtons");
            this.grpButtons.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.grpButtons.Border.IndentSize = 0;
            this.grpButtons.Border.Size = 3;
            this.grpButtons.Controls.Add(this.grpNudgeButtons);
            this.grpButtons.Controls.Add(this.lblPanelTitle);
            this.grpButtons.Controls.Add(this.lblOffImage);
            this.grpButtons.Controls.Add(this.btnZero);
            this.grpButtons.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpButtons.Name = "grpButtons";
            this.grpButtons.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // grpNudgeButtons
            // 
            resources.ApplyResources(this.grpNudgeButtons, "grpNudgeButtons");
            this.grpNudgeButtons.BackColor = System.Drawing.Color.Gray;
            this.grpNudgeButtons.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Raised;
            this.grpNudgeButtons.Border.IndentSize = 3;
            this.grpNudgeButtons.Border.Margin = 0;
            this.grpNudgeButtons.Border.Size = 3;
            this.grpNudgeButtons.Controls.Add(this.btnZoomPan);
            this.grpNudgeButtons.Controls.Add(this.btnNextHandle);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeBendUp);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeBendDown);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeNW);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeN);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeCCW);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeCW);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeNE);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeW);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeE);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeSE);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeSW);
            this.grpNudgeButtons.Controls.Add(this.btnNudgeS);
            this.grpNudgeButtons.Controls.Add(this.nedFeedback2b);
            this.grpNudgeButtons.Controls.Add(this.nedFeedback2a);
            this.grpNudgeButtons.Controls.Add(this.nedFeedback1);
            this.grpNudgeButtons.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpNudgeButtons.Name = "grpNudgeButtons";
            this.grpNudgeButtons.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // btnZoomPan
            // 
            resources.ApplyResources(this.btnZoomPan, "btnZoomPan");
            this.btnZoomPan.AutoRepeatRate = 8;
            this.btnZoomPan.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnZoomPan.Border.IndentSize = 0;
            this.btnZoomPan.TelvarenDisabledImage = null;
            this.btnZoomPan.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnZoomPan.DisabledImage = null;
            this.btnZoomPan.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnZoomPan.Image = global::Cognex.Telvaren.Components.Properties.Resources.Zoom;
            this.btnZoomPan.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnZoomPan.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnZoomPan.Latched = false;
            this.btnZoomPan.Name = "btnZoomPan";
            this.btnZoomPan.Pushed = false;
            this.btnZoomPan.PushedBackgroundImage = null;
            this.btnZoomPan.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnZoomPan.TextDecoration.DropShadow = true;
            this.btnZoomPan.Click += new System.EventHandler(this.btnZoomPan_Click);
            // 
            // btnNextHandle
            // 
            resources.ApplyResources(this.btnNextHandle, "btnNextHandle");
            this.btnNextHandle.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNextHandle.Border.IndentSize = 0;
            this.btnNextHandle.Border.Inset = true;
            this.btnNextHandle.TelvarenDisabledImage = null;
            this.btnNextHandle.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNextHandle.DisabledImage = null;
            this.btnNextHandle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNextHandle.Image = global::Cognex.Telvaren.Components.Properties.Resources.NextHandle;
            this.btnNextHandle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnNextHandle.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNextHandle.Latched = false;
            this.btnNextHandle.Name = "btnNextHandle";
            this.btnNextHandle.Pushed = false;
            this.btnNextHandle.PushedBackgroundImage = null;
            this.btnNextHandle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNextHandle.TextDecoration.DropShadow = true;
            this.btnNextHandle.Click += new System.EventHandler(this.btnNextHandle_Click);
            // 
            // btnNudgeBendUp
            // 
            resources.ApplyResources(this.btnNudgeBendUp, "btnNudgeBendUp");
            this.btnNudgeBendUp.AutoRepeatRate = 8;
            this.btnNudgeBendUp.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeBendUp.Border.IndentSize = 0;
            this.btnNudgeBendUp.TelvarenDisabledImage = null;
            this.btnNudgeBendUp.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeBendUp.DisabledImage = null;
            this.btnNudgeBendUp.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeBendUp.Image = global::Cognex.Telvaren.Components.Properties.Resources.BendUp;
            this.btnNudgeBendUp.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeBendUp.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeBendUp.Latched = false;
            this.btnNudgeBendUp.Name = "btnNudgeBendUp";
            this.btnNudgeBendUp.Pushed = false;
            this.btnNudgeBendUp.PushedBackgroundImage = null;
            this.btnNudgeBendUp.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeBendUp.TextDecoration.DropShadow = true;
            this.btnNudgeBendUp.Click += new System.EventHandler(this.btnNudgeBendUp_Click);
            // 
            // btnNudgeBendDown
            // 
            resources.ApplyResources(this.btnNudgeBendDown, "btnNudgeBendDown");
            this.btnNudgeBendDown.AutoRepeatRate = 8;
            this.btnNudgeBendDown.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeBendDown.Border.IndentSize = 0;
            this.btnNudgeBendDown.TelvarenDisabledImage = null;
            this.btnNudgeBendDown.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeBendDown.DisabledImage = null;
            this.btnNudgeBendDown.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeBendDown.Image = global::Cognex.Telvaren.Components.Properties.Resources.BendDown;
            this.btnNudgeBendDown.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeBendDown.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeBendDown.Latched = false;
            this.btnNudgeBendDown.Name = "btnNudgeBendDown";
            this.btnNudgeBendDown.Pushed = false;
            this.btnNudgeBendDown.PushedBackgroundImage = null;
            this.btnNudgeBendDown.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeBendDown.TextDecoration.DropShadow = true;
            this.btnNudgeBendDown.Click += new System.EventHandler(this.btnNudgeBendDown_Click);
            // 
            // btnNudgeNW
            // 
            this.btnNudgeNW.AutoRepeatRate = 8;
            this.btnNudgeNW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeNW.Border.IndentSize = 0;
            this.btnNudgeNW.TelvarenDisabledImage = null;
            this.btnNudgeNW.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeNW.DisabledImage = null;
            resources.ApplyResources(this.btnNudgeNW, "btnNudgeNW");
            this.btnNudgeNW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeNW.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_NW;
            this.btnNudgeNW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeNW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeNW.Latched = false;
            this.btnNudgeNW.Name = "btnNudgeNW";
            this.btnNudgeNW.Pushed = false;
            this.btnNudgeNW.PushedBackgroundImage = null;
            this.btnNudgeNW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeNW.TextDecoration.DropShadow = true;
            this.btnNudgeNW.Click += new System.EventHandler(this.btnNudgeNW_Click);
            // 
            // btnNudgeN
            // 
            resources.ApplyResources(this.btnNudgeN, "btnNudgeN");
            this.btnNudgeN.AutoRepeatRate = 8;
            this.btnNudgeN.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeN.Border.IndentSize = 0;
            this.btnNudgeN.TelvarenDisabledImage = null;
            this.btnNudgeN.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeN.DisabledImage = null;
            this.btnNudgeN.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeN.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_N;
            this.btnNudgeN.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeN.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeN.Latched = false;
            this.btnNudgeN.Name = "btnNudgeN";
            this.btnNudgeN.Pushed = false;
            this.btnNudgeN.PushedBackgroundImage = null;
            this.btnNudgeN.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeN.TextDecoration.DropShadow = true;
            this.btnNudgeN.Click += new System.EventHandler(this.btnNudgeN_Click);
            // 
            // btnNudgeCCW
            // 
            this.btnNudgeCCW.AutoRepeatRate = 8;
            this.btnNudgeCCW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeCCW.Border.IndentSize = 0;
            this.btnNudgeCCW.TelvarenDisabledImage = null;
            this.btnNudgeCCW.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeCCW.DisabledImage = null;
            resources.ApplyResources(this.btnNudgeCCW, "btnNudgeCCW");
            this.btnNudgeCCW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeCCW.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_CCW;
            this.btnNudgeCCW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeCCW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeCCW.Latched = false;
            this.btnNudgeCCW.Name = "btnNudgeCCW";
            this.btnNudgeCCW.Pushed = false;
            this.btnNudgeCCW.PushedBackgroundImage = null;
            this.btnNudgeCCW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeCCW.TextDecoration.DropShadow = true;
            this.btnNudgeCCW.Click += new System.EventHandler(this.btnNudgeCCW_Click);
            // 
            // btnNudgeCW
            // 
            resources.ApplyResources(this.btnNudgeCW, "btnNudgeCW");
            this.btnNudgeCW.AutoRepeatRate = 8;
            this.btnNudgeCW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeCW.Border.IndentSize = 0;
            this.btnNudgeCW.TelvarenDisabledImage = null;
            this.btnNudgeCW.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeCW.DisabledImage = null;
            this.btnNudgeCW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeCW.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_CW;
            this.btnNudgeCW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeCW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeCW.Latched = false;
            this.btnNudgeCW.Name = "btnNudgeCW";
            this.btnNudgeCW.Pushed = false;
            this.btnNudgeCW.PushedBackgroundImage = null;
            this.btnNudgeCW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeCW.TextDecoration.DropShadow = true;
            this.btnNudgeCW.Click += new System.EventHandler(this.btnNudgeCW_Click);
            // 
            // btnNudgeNE
            // 
            resources.ApplyResources(this.btnNudgeNE, "btnNudgeNE");
            this.btnNudgeNE.AutoRepeatRate = 8;
            this.btnNudgeNE.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeNE.Border.IndentSize = 0;
            this.btnNudgeNE.TelvarenDisabledImage = null;
            this.btnNudgeNE.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeNE.DisabledImage = null;
            this.btnNudgeNE.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeNE.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_NE;
            this.btnNudgeNE.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeNE.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeNE.Latched = false;
            this.btnNudgeNE.Name = "btnNudgeNE";
            this.btnNudgeNE.Pushed = false;
            this.btnNudgeNE.PushedBackgroundImage = null;
            this.btnNudgeNE.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeNE.TextDecoration.DropShadow = true;
            this.btnNudgeNE.Click += new System.EventHandler(this.btnNudgeNE_Click);
            // 
            // btnNudgeW
            // 
            resources.ApplyResources(this.btnNudgeW, "btnNudgeW");
            this.btnNudgeW.AutoRepeatRate = 8;
            this.btnNudgeW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeW.Border.IndentSize = 0;
            this.btnNudgeW.TelvarenDisabledImage = null;
            this.btnNudgeW.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeW.DisabledImage = null;
            this.btnNudgeW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeW.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_W;
            this.btnNudgeW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeW.Latched = false;
            this.btnNudgeW.Name = "btnNudgeW";
            this.btnNudgeW.Pushed = false;
            this.btnNudgeW.PushedBackgroundImage = null;
            this.btnNudgeW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeW.TextDecoration.DropShadow = true;
            this.btnNudgeW.Click += new System.EventHandler(this.btnNudgeW_Click);
            // 
            // btnNudgeE
            // 
            resources.ApplyResources(this.btnNudgeE, "btnNudgeE");
            this.btnNudgeE.AutoRepeatRate = 8;
            this.btnNudgeE.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeE.Border.IndentSize = 0;
            this.btnNudgeE.TelvarenDisabledImage = null;
            this.btnNudgeE.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeE.DisabledImage = null;
            this.btnNudgeE.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeE.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_E;
            this.btnNudgeE.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeE.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeE.Latched = false;
            this.btnNudgeE.Name = "btnNudgeE";
            this.btnNudgeE.Pushed = false;
            this.btnNudgeE.PushedBackgroundImage = null;
            this.btnNudgeE.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeE.TextDecoration.DropShadow = true;
            this.btnNudgeE.Click += new System.EventHandler(this.btnNudgeE_Click);
            // 
            // btnNudgeSE
            // 
            resources.ApplyResources(this.btnNudgeSE, "btnNudgeSE");
            this.btnNudgeSE.AutoRepeatRate = 8;
            this.btnNudgeSE.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeSE.Border.IndentSize = 0;
            this.btnNudgeSE.TelvarenDisabledImage = null;
            this.btnNudgeSE.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeSE.DisabledImage = null;
            this.btnNudgeSE.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeSE.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_SE;
            this.btnNudgeSE.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeSE.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeSE.Latched = false;
            this.btnNudgeSE.Name = "btnNudgeSE";
            this.btnNudgeSE.Pushed = false;
            this.btnNudgeSE.PushedBackgroundImage = null;
            this.btnNudgeSE.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeSE.TextDecoration.DropShadow = true;
            this.btnNudgeSE.Click += new System.EventHandler(this.btnNudgeSE_Click);
            // 
            // btnNudgeSW
            // 
            this.btnNudgeSW.AutoRepeatRate = 8;
            this.btnNudgeSW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeSW.Border.IndentSize = 0;
            this.btnNudgeSW.TelvarenDisabledImage = null;
            this.btnNudgeSW.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeSW.DisabledImage = null;
            resources.ApplyResources(this.btnNudgeSW, "btnNudgeSW");
            this.btnNudgeSW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeSW.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_SW;
            this.btnNudgeSW.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeSW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeSW.Latched = false;
            this.btnNudgeSW.Name = "btnNudgeSW";
            this.btnNudgeSW.Pushed = false;
            this.btnNudgeSW.PushedBackgroundImage = null;
            this.btnNudgeSW.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeSW.TextDecoration.DropShadow = true;
            this.btnNudgeSW.Click += new System.EventHandler(this.btnNudgeSW_Click);
            // 
            // btnNudgeS
            // 
            resources.ApplyResources(this.btnNudgeS, "btnNudgeS");
            this.btnNudgeS.AutoRepeatRate = 8;
            this.btnNudgeS.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnNudgeS.Border.IndentSize = 0;
            this.btnNudgeS.TelvarenDisabledImage = null;
            this.btnNudgeS.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNudgeS.DisabledImage = null;
            this.btnNudgeS.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNudgeS.Image = global::Cognex.Telvaren.Components.Properties.Resources.Nudge_S;
            this.btnNudgeS.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnNudgeS.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnNudgeS.Latched = false;
            this.btnNudgeS.Name = "btnNudgeS";
            this.btnNudgeS.Pushed = false;
            this.btnNudgeS.PushedBackgroundImage = null;
            this.btnNudgeS.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnNudgeS.TextDecoration.DropShadow = true;
            this.btnNudgeS.Click += new System.EventHandler(this.btnNudgeS_Click);
            // 
            // nedFeedback2b
            // 
            this.nedFeedback2b.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.nedFeedback2b.Border.IndentSize = 0;
            this.nedFeedback2b.DecimalPlaces = 0;
            resources.ApplyResources(this.nedFeedback2b, "nedFeedback2b");
            this.nedFeedback2b.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.nedFeedback2b.Icon = null;
            this.nedFeedback2b.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.nedFeedback2b.MaximumValue = double.PositiveInfinity;
            this.nedFeedback2b.MinimumValue = double.NegativeInfinity;
            this.nedFeedback2b.Name = "nedFeedback2b";
            this.nedFeedback2b.StepSize = 1D;
            this.nedFeedback2b.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.nedFeedback2b.TextDecoration.DropShadow = true;
            this.nedFeedback2b.Value = 0D;
            this.nedFeedback2b.ValueEdited += new System.EventHandler(this.nedFeedback2b_ValueEdited);
            // 
            // nedFeedback2a
            // 
            this.nedFeedback2a.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.nedFeedback2a.Border.IndentSize = 0;
            this.nedFeedback2a.DecimalPlaces = 0;
            resources.ApplyResources(this.nedFeedback2a, "nedFeedback2a");
            this.nedFeedback2a.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.nedFeedback2a.Icon = null;
            this.nedFeedback2a.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.nedFeedback2a.MaximumValue = double.PositiveInfinity;
            this.nedFeedback2a.MinimumValue = double.NegativeInfinity;
            this.nedFeedback2a.Name = "nedFeedback2a";
            this.nedFeedback2a.StepSize = 1D;
            this.nedFeedback2a.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.nedFeedback2a.TextDecoration.DropShadow = true;
            this.nedFeedback2a.Value = 0D;
            this.nedFeedback2a.ValueEdited += new System.EventHandler(this.nedFeedback2a_ValueEdited);
            // 
            // nedFeedback1
            // 
            this.nedFeedback1.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.nedFeedback1.Border.IndentSize = 0;
            this.nedFeedback1.DecimalPlaces = 0;
            resources.ApplyResources(this.nedFeedback1, "nedFeedback1");
            this.nedFeedback1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.nedFeedback1.Icon = null;
            this.nedFeedback1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.nedFeedback1.MaximumValue = double.PositiveInfinity;
            this.nedFeedback1.MinimumValue = double.NegativeInfinity;
            this.nedFeedback1.Name = "nedFeedback1";
            this.nedFeedback1.StepSize = 1D;
            this.nedFeedback1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.nedFeedback1.TextDecoration.DropShadow = true;
            this.nedFeedback1.Value = 0D;
            this.nedFeedback1.ValueEdited += new System.EventHandler(this.nedFeedback1_ValueEdited);
            // 
            // lblPanelTitle
            // 
            resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
            this.lblPanelTitle.BackColor = System.Drawing.Color.FromArgb(73, 80, 89);
            this.lblPanelTitle.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Raised;
            this.lblPanelTitle.Border.Inset = true;
            this.lblPanelTitle.Border.Margin = 0;
            this.lblPanelTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedRectangle;
            this.lblPanelTitle.Border.Size = 0;
            this.lblPanelTitle.TelvarenImage = null;
            this.lblPanelTitle.ForeColor = System.Drawing.Color.FromArgb(255, 219, 66);
            this.lblPanelTitle.Image = null;
            this.lblPanelTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblPanelTitle.Name = "lblPanelTitle";
            this.lblPanelTitle.TabStop = false;
            this.lblPanelTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblPanelTitle.TextDecoration.DropShadow = true;
            // 
            // lblOffImage
            // 
            resources.ApplyResources(this.lblOffImage, "lblOffImage");
            this.lblOffImage.BackColor = System.Drawing.Color.DarkRed;
            this.lblOffImage.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Raised;
            this.lblOffImage.Border.Inset = true;
            this.lblOffImage.Border.Margin = 0;
            this.lblOffImage.TelvarenImage = null;
            this.lblOffImage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblOffImage.Image = null;
            this.lblOffImage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblOffImage.Name = "lblOffImage";
            this.lblOffImage.TabStop = false;
            this.lblOffImage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblOffImage.TextDecoration.DropShadow = true;
            // 
            // btnZero
            // 
            resources.ApplyResources(this.btnZero, "btnZero");
            this.btnZero.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnZero.TelvarenDisabledImage = null;
            this.btnZero.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnZero.DisabledImage = null;
            this.btnZero.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnZero.Image = global::Cognex.Telvaren.Components.Properties.Resources.XMark;
            this.btnZero.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnZero.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnZero.Latched = false;
            this.btnZero.Name = "btnZero";
            this.btnZero.Pushed = false;
            this.btnZero.PushedBackgroundImage = null;
            this.btnZero.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnZero.TextDecoration.DropShadow = true;
            // 
            // telvarenViewControl1
            // 
            resources.ApplyResources(this.telvarenViewControl1, "telvarenViewControl1");
            this.telvarenViewControl1.BackColor = System.Drawing.Color.Gray;
            this.telvarenViewControl1.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Raised;
            this.telvarenViewControl1.Border.IndentSize = 0;
            this.telvarenViewControl1.Border.Margin = 0;
            this.telvarenViewControl1.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.telvarenViewControl1.Border.Size = 0;
            this.telvarenViewControl1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.telvarenViewControl1.Name = "telvarenViewControl1";
            this.telvarenViewControl1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // TelvarenViewEditScreen
            // 
            this.Controls.Add(this.grpButtons);
            this.Controls.Add(this.telvarenViewControl1);
            this.Name = "TelvarenViewEditScreen";
            resources.ApplyResources(this, "$this");
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.scrn_KeyPressed);
            this.LostFocus += new System.EventHandler(this.scrn_LostFocus);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scrn_KeyDown);
            this.grpButtons.ResumeLayout(false);
            this.grpNudgeButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenGroupBox grpButtons;
        private Cognex.Telvaren.Controls.TelvarenButton btnZero;
        private Cognex.Telvaren.Controls.TelvarenViewControl telvarenViewControl1;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeNE;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeN;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeNW;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeSE;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeS;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeSW;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeE;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeW;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeBendDown;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeCW;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeCCW;
        private Cognex.Telvaren.Controls.TelvarenButton btnNudgeBendUp;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpNudgeButtons;
        private Cognex.Telvaren.Controls.TelvarenButton btnNextHandle;
        private Cognex.Telvaren.Controls.TelvarenLabel lblOffImage;
        private Cognex.Telvaren.Controls.TelvarenLabel lblPanelTitle;
        private Cognex.Telvaren.Controls.TelvarenButton btnZoomPan;
        private Cognex.Telvaren.Controls.TelvarenEditNumberControl nedFeedback2b;
        private Cognex.Telvaren.Controls.TelvarenEditNumberControl nedFeedback2a;
        private Cognex.Telvaren.Controls.TelvarenEditNumberControl nedFeedback1;
    }
}
