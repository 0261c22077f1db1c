namespace Cognex.Telvaren.Components.Internal
{
  partial class TelvarenDisplay
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenDisplay));
      this.telvarenViewControl = new Cognex.Telvaren.Controls.TelvarenViewControl();
      this.telvarenFilmstrip = new Cognex.Telvaren.Controls.TelvarenFilmstrip();
      this.telvarenStatusPanel = new Cognex.Telvaren.Components.Internal.TelvarenStatusPanel();
      this.SuspendLayout();
      // 
      // telvarenViewControl
      // 
      resources.ApplyResources(this.telvarenViewControl, "telvarenViewControl");
      this.telvarenViewControl.BackColor = System.Drawing.Color.Gray;
      this.telvarenViewControl.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Flat;
      this.telvarenViewControl.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter)));
      this.telvarenViewControl.Name = "telvarenViewControl";
      this.telvarenViewControl.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)));
      // 
      // telvarenFilmstrip
      // 
      resources.ApplyResources(this.telvarenFilmstrip, "telvarenFilmstrip");
      this.telvarenFilmstrip.BackColor = System.Drawing.Color.Gray;
      this.telvarenFilmstrip.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Flat;
      this.telvarenFilmstrip.ButtonBackgroundImage = null;
      this.telvarenFilmstrip.HideButtons = false;
      this.telvarenFilmstrip.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter)));
      this.telvarenFilmstrip.Name = "telvarenFilmstrip";
      this.telvarenFilmstrip.NoStatusColor = System.Drawing.Color.Gray;
      this.telvarenFilmstrip.PassColor = System.Drawing.Color.Green;
      this.telvarenFilmstrip.RejectColor = System.Drawing.Color.Red;
      this.telvarenFilmstrip.ResultsQueue = null;
      this.telvarenFilmstrip.SaveImagesEnabled = true;
      this.telvarenFilmstrip.SaveImagesVisible = true;
      this.telvarenFilmstrip.ShowEmptyFilmstrip = false;
      this.telvarenFilmstrip.ShowThumbnailImages = true;
      this.telvarenFilmstrip.StatusLevelStyle = Cognex.Telvaren.ComponentModel.TelvarenStatusLevelStyle.Textual;
      this.telvarenFilmstrip.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)));
      this.telvarenFilmstrip.WarnColor = System.Drawing.Color.Yellow;
      // 
      // telvarenStatusPanel
      // 
      resources.ApplyResources(this.telvarenStatusPanel, "telvarenStatusPanel");
      this.telvarenStatusPanel.BackColor = System.Drawing.Color.Gray;
      this.telvarenStatusPanel.Border.Margin = 2;
      this.telvarenStatusPanel.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Flat;
      this.telvarenStatusPanel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.telvarenStatusPanel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter)));
      this.telvarenStatusPanel.Name = "telvarenStatusPanel";
      this.telvarenStatusPanel.OperatorControls = ((Cognex.Telvaren.Components.TelvarenOperatorControls)((((((((Cognex.Telvaren.Components.TelvarenOperatorControls.SoftOnline | Cognex.Telvaren.Components.TelvarenOperatorControls.AdjustImage)
                  | Cognex.Telvaren.Components.TelvarenOperatorControls.Trigger)
                  | Cognex.Telvaren.Components.TelvarenOperatorControls.ChangeView)
                  | Cognex.Telvaren.Components.TelvarenOperatorControls.Focus)
                  | Cognex.Telvaren.Components.TelvarenOperatorControls.PanZoom)
                  | Cognex.Telvaren.Components.TelvarenOperatorControls.Rotate)
                  | Cognex.Telvaren.Components.TelvarenOperatorControls.SaveImages)));
      this.telvarenStatusPanel.StatusLevelStyle = Cognex.Telvaren.ComponentModel.TelvarenStatusLevelStyle.Textual;
      this.telvarenStatusPanel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
      // 
      // this
      // 
      this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Flat;
      this.Controls.Add(this.telvarenStatusPanel);
      this.Controls.Add(this.telvarenFilmstrip);
      this.Controls.Add(this.telvarenViewControl);
      this.Name = "TelvarenDisplay";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

    }
    #endregion

    private Cognex.Telvaren.Controls.TelvarenViewControl telvarenViewControl;
    private Cognex.Telvaren.Controls.TelvarenFilmstrip telvarenFilmstrip;
    private TelvarenStatusPanel telvarenStatusPanel;

  }
}
