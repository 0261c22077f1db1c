// Stand-in for the unavailable framework: the service interfaces a system and a display offer.
using System;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenServiceProvider
    {
        object GetService(Type serviceType);
    }

    public interface ITelvarenNamedItem
    {
        string BrowseName { get; }
    }

    public interface ITelvarenSystemInformation
    {
        object Address { get; }
    }

    public interface ITelvarenSystem : ITelvarenServiceProvider
    {
        event EventHandler ServicesChanged;
        TelvarenSystemState SystemState { get; }
        ITelvarenSystemInformation SystemInformation { get; }
    }

    public interface ITelvarenTaskResult
    {
        int SequenceNumber { get; }
        bool Passed { get; }
    }

    public interface ITelvarenResultsQueueService
    {
        event EventHandler FrozenChanging;
        event EventHandler FrozenChanged;
        bool IsFrozen { get; set; }
        int ResultsIndex { get; set; }
        bool IsSaving { get; set; }
        ITelvarenTaskResult[] GetStatus();
        TelvarenRectangleF GetQueuedImageBounds();
        ITelvarenImage GetQueuedImage();
        void RequestQueuedImage();
    }

    public interface ITelvarenUpdateControl
    {
        event EventHandler UpdateReceived;
        void AcceptUpdate();
    }

    public interface ITelvarenToolResultService
    {
        void AcceptUpdate();
        int UpdateInterval { get; set; }
    }

    public interface ITelvarenSystemSettingsService
    {
        void LoadSystemSettings();
        void SaveSystemSettings();
    }

    public interface ITelvarenOnlineOfflineService
    {
        TelvarenCondition SoftOnline { get; set; }
        TelvarenCondition IsOnline { get; }
    }

    public interface ITelvarenLiveAcquisitionService
    {
        event EventHandler LiveAcquisitionPossibleChanged;
        bool LiveAcquisitionPossible { get; }
        bool LiveAcquisitionEnabled { get; }
        TelvarenCondition LiveAcquisition { get; set; }
    }

    public interface ITelvarenZoomPanSettingsService
    {
        TelvarenVector2F ROISize { get; }
        TelvarenVector2F Offset { get; }
        TelvarenZoomMode ZoomMode { get; }
        void SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode);
        void RaiseApplyZoomPanSettings();
    }

    public interface ITelvarenFlipRotateSettingsService
    {
        bool Flip { get; }
        int RotateAngle { get; }
        void SetFlipAndRotate(bool flip, int rotateAngle);
        void RaiseApplyFlipRotateSettings();
    }

    public interface ITelvarenZoomPanViewControllerService
    {
        ZoomPanFlags ZoomPanState { get; set; }
        bool ClickToZoomIn { get; set; }
        void ZoomToFit();
        void ZoomToFill();
        void ZoomManual();
        void ZoomReset();
        void ZoomIn();
        void ZoomOut();
        void RotateClockwise();
        void RotateCounterClockwise();
    }

    public interface ITelvarenChangeJobService { }
    public interface ITelvarenFileSystemService { }
    public interface ITelvarenTaggedResultsService { }
    public interface ITelvarenSaveJobService { }
    public interface ITelvarenImageTransferService { }
    public interface ITelvarenResultsQueueRejectActionService { }
    public interface ITelvarenEditCustomViewScreenService { }
    public interface ITelvarenTrainFontScreenService { }
    public interface ITelvarenSoftwareTriggerService { }
    public interface ITelvarenSettingsStorageService { }
    public interface ITelvarenFilmstripGuiService { }

    public interface ITelvarenEditService
    {
        void BeginEdit(object item, TelvarenDialogResult buttons, string title, TelvarenScreenClosedHandler onClosed);
        void CancelEdit(object item, TelvarenDialogResult result);
        bool CanEdit(object item);
    }

    public delegate void TelvarenAuthorizationDeterminedHandler(bool authorized);

    public interface ITelvarenLogonService
    {
        event EventHandler OperatorLogonChanged;
        void RequestAuthorization(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined);
        bool OperatorNeedsToLogOn { get; }
        bool OperatorIsLoggedOn { get; }
        void LogOffOperator();
    }
}
