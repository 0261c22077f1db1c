using System;
using System.Windows.Forms;

namespace Cognex.Telvaren.Components
{
	using Cognex.Telvaren;
	using Cognex.Telvaren.ComponentModel;
  using Cognex.Telvaren.UserInterface;
	using Cognex.Telvaren.Controls;
	using Properties;





  //-----------------------------------------------------------------------
	//	ITelvarenDisplayGui
	//
	/// <summary>
	/// A TelvarenDisplayControl is a panel that displays images, sensor graphics 
	/// and controls including toolbars and model-tree. It enables sensor 
  /// control for COGNEX demonstration applications such as In-Sight Explorer,
  /// and supports those that you
	/// develop yourself. TelvarenAcquisition objects can supply image and image 
	/// graphics. If none are assigned, then it will use a TelvarenSensor and 
	/// TelvarenAcquisition.
  /// </summary>
  /// <remarks>
	/// TelvarenDisplayControl supports sensor models that have views and handles:
  /// <ul><item>
  /// Views are described <b><i>In-Sight View</i></b>s and 
  /// are <i><b>Edit</b></i>ed using the In-Sight Explorer spreadsheet editor.</item>
  /// <item>Handles are described in <b><i>In-Sight Viewer Behaviours</i></b>, 
  /// and are <b><i>Run</i></b> at the gui by touch directly into an image.</item>
  /// </ul>
	/// </remarks>
	//-----------------------------------------------------------------------
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ITelvarenDisplayGui
	{
		#region Properties

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::StatusLevelStyle
    //
    /// <summary>
    ///	Get/Set The ComponentModel.TelvarenStatusLevelStyle to use when coloring the 
    /// status panel backcolor.
    /// </summary>
    //-----------------------------------------------------------------------
    TelvarenStatusLevelStyle StatusLevelStyle {get; set;}

    #region ShowStatusPanel related

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::ShowStatusPanel
    //
    /// <summary>
    ///	Get/Set Shows or hides the panel wherein the cognex status messages 
    /// will display.
    /// </summary>
    //-----------------------------------------------------------------------
    bool ShowStatusPanel {get; set;}

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::ShowStatusPanelEnabled
    //
    /// <summary>
    ///	Get Whether the user interface is showing the status panel.
    /// </summary>
    //-----------------------------------------------------------------------
    bool ShowStatusPanelEnabled {get;}

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::ShowStatusPanelEnabledChanged
    //
    /// <summary>
    ///	Raised whenever ShowStatusPanelEnabled changes.
    /// </summary>
    //-----------------------------------------------------------------------
    event EventHandler ShowStatusPanelEnabledChanged;

    #endregion

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::OperatorControls
    //
    /// <summary>
    ///	Get/Set The operator controls to show on the display's mode-specific
    /// toolbar.
    /// </summary>
    //-----------------------------------------------------------------------
    TelvarenOperatorControls OperatorControls {get; set;}

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::DisplayState
    //
    /// <summary>
    ///	Get Indicates the current display state.
    /// </summary>
    //-----------------------------------------------------------------------
    TelvarenDisplayState DisplayState {get;}

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::DisplayStateChanged
    //
    /// <summary>
    ///	Raised whenever DisplayState changes.
    /// </summary>
    //-----------------------------------------------------------------------
    event EventHandler DisplayStateChanged;




    #region ShowFilmstrip related

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::ShowFilmstrip
    //
    /// <summary>
    ///	Get/Set Whether or not the filmstrip is shown.  This setting 
    /// has no effect if filmstrip is not supported.
    /// </summary>
    //-----------------------------------------------------------------------
    bool ShowFilmstrip {get; set;}

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::ShowFilmstripEnabled
    //
    /// <summary>
    ///	Get Whether the user interface is showing filmstrip.
    /// </summary>
    //-----------------------------------------------------------------------
    bool ShowFilmstripEnabled {get;}

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::ShowFilmstripEnabledChanged
    //
    /// <summary>
    ///	Raised whenever ShowFilmstripEnabled changes.
    /// </summary>
    //-----------------------------------------------------------------------
    event EventHandler ShowFilmstripEnabledChanged;

    #endregion

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::AvailableViews
    //
    /// <summary>
    ///	Get The list of available views 
    /// </summary>
    //-----------------------------------------------------------------------
    ITelvarenNamedItem[] AvailableViews {get;}

    #region Methods

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::SelectView
    //
    /// <summary>
    ///	Select the currently selected display view
    /// </summary>
    /// <param name="viewName">The view name to select</param>
    //-----------------------------------------------------------------------
    void SelectView(string viewName);

    //-----------------------------------------------------------------------
    //	ITelvarenDisplayGui::SelectView
    //
    /// <summary>
    ///	Select the currently selected display view
    /// </summary>
    /// <param name="index">The view index to select</param>
    //-----------------------------------------------------------------------
    void SelectView(int index);

    #endregion


		#endregion
	}
}
