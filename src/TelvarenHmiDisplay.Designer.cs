namespace Cognex.Telvaren.Components
{
	partial class TelvarenHmiDisplay
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenHmiDisplay));
			this.telvarenDisplay = new Internal.TelvarenDisplay();
			this.SuspendLayout();
			//
			// telvarenDisplay
			//
			resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
			this.telvarenDisplay.AutoConnectString = "";
			this.telvarenDisplay.BackColor = System.Drawing.Color.Gray;
			this.telvarenDisplay.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
			this.telvarenDisplay.IdleTimeout = 10;
			this.telvarenDisplay.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center;
			this.telvarenDisplay.LiveImageQuality = Cognex.Telvaren.ComponentModel.TelvarenImageQuality.Smooth;
			this.telvarenDisplay.Name = "telvarenDisplay";
			this.telvarenDisplay.OnlineImageQuality = Cognex.Telvaren.ComponentModel.TelvarenImageQuality.Smooth;
			this.telvarenDisplay.OperatorControls =
				((Cognex.Telvaren.Components.TelvarenOperatorControls)(((((((Cognex.Telvaren.Components.TelvarenOperatorControls.SoftOnline | Cognex.Telvaren.Components.TelvarenOperatorControls.AdjustImage)
			| Cognex.Telvaren.Components.TelvarenOperatorControls.Trigger)
			| Cognex.Telvaren.Components.TelvarenOperatorControls.ChangeView)
			| Cognex.Telvaren.Components.TelvarenOperatorControls.Focus)
			| Cognex.Telvaren.Components.TelvarenOperatorControls.PanZoom)
			| Cognex.Telvaren.Components.TelvarenOperatorControls.Rotate)
			| Cognex.Telvaren.Components.TelvarenOperatorControls.SaveImages));
			this.telvarenDisplay.ShowFilmstrip = true;
			this.telvarenDisplay.ShowStatusPanel = true;
			this.telvarenDisplay.StatusLevelStyle = Cognex.Telvaren.ComponentModel.TelvarenStatusLevelStyle.Default;
			this.telvarenDisplay.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Right;
			//
			// TelvarenHmiDisplay
			//
			this.Controls.Add(this.telvarenDisplay);
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The inner display control.
		/// </summary>
		private Internal.TelvarenDisplay telvarenDisplay;
	}
}
