using System;

namespace Cognex.Telvaren.Components
{

  //-----------------------------------------------------------------------
	//	TelvarenOperatorControls
	//
	/// <summary>
  /// Enumerated sensor touch-screen controls.  Controls are represented in 
  /// bit-mask form by powers of 2 to facilitate mixing and matching with 
	/// an or operator.  E.g. to create a bit mask for a TelvarenDisplay that shows 
	/// a combination of softonline and changeview, use the expression: 
	/// TelvarenOperatorControls.SoftOnline | TelvarenOperatorControls.ChangeView.
  /// </summary>
  //-----------------------------------------------------------------------
  [Flags, System.Runtime.InteropServices.ComVisible(true)]
	public enum TelvarenOperatorControls
	{
    /// <summary>
    /// Toggle running or simulating.
    /// </summary>
		SoftOnline = 1,

    /// <summary>
    /// An operator control to adjust image acquisition parameters.
    /// </summary>
		AdjustImage = 2,

    /// <summary>
    /// A software button that issues a sensor trigger.
    /// </summary>
		Trigger = 4,

    /// <summary>
    /// A button to change the view.
    /// </summary>
		ChangeView = 8,

    /// <summary>
    /// A button to to invoke the next focus operation.
    /// </summary>
		Focus = 16,

    /// <summary>
    /// A button to reset/mark the panzoom display, showing the full image,
    /// optionally enable image gesturing.
    /// </summary>
		PanZoom = 32,

    /// <summary>
    /// A button to rotate the image.
    /// </summary>
		Rotate = 64,

    /// <summary>
    /// A button to save the current image set.
    /// </summary>
    SaveImages = 128

	} // enum TelvarenOperatorControls

}
