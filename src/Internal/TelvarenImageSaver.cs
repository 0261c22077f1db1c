/*
 * Saves images from a system's results queue to .bmp files, either as a numbered set of every
 * filled queue slot or as one result, and reports the outcome in message boxes on the owning
 * screen. SaveQueuedImages drives a run. It subscribes updateService_UpdateReceived, which stores
 * each newly delivered queued image in _imageReference, and then calls SaveQueuedImage for each
 * result. SaveQueuedImage fetches the image in horizontal strips through GetQueuedImage.
 * GetQueuedImage changes the queue's index or image configuration, then polls _imageReference in
 * WaitForQueuedImage while pumping window messages. GetImageSetName picks an unused set name using
 * the static _imageSetIndex counter, which all instances share.
 */
namespace Cognex.Telvaren.Components.Internal {
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Cognex.Telvaren;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Components;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.UserInterface;

    public class TelvarenImageSaver {
        private TelvarenScreenContainer _ownerScreenContainer;
        private TelvarenViewControl _ownerViewControl;
        /// <summary>
        /// Static, so it is shared by every saver; it starts at 1, only grows in GetImageSetName,
        /// and goes back to 1 only in ResetImageSetIndex.
        /// </summary>
        private static int _imageSetIndex;
        /// <summary>
        /// Holds the latest image delivered by the update handler; it is cleared before each new
        /// request so a waiting loop does not return an image left over from an earlier state.
        /// </summary>
        private TelvarenReferenceHandle<ITelvarenImage> _imageReference = new TelvarenReferenceHandle<ITelvarenImage>();
        private string _systemDisplayName;
        /// <summary>
        /// Set by SaveQueuedImage only when the target file already exists and overwriting was not
        /// allowed, so callers can tell that case from other failures and offer an overwrite
        /// prompt.
        /// </summary>
        private bool _overwriteFailed;
        /// <summary>
        /// Each of these is replaced by '_' in GetSystemNameDirectory.
        /// </summary>
        private static char[] s_BannedChars;
        static TelvarenImageSaver() {
            s_BannedChars = new char[] { '*', '|', ':', '\"', '?', '<', '>', ',', ';', '\\', '/', '%' };
            _imageSetIndex = 1;
        }
        public static void ResetImageSetIndex() {
            _imageSetIndex = 1;
        }
        internal TelvarenImageSaver(TelvarenScreenContainer ownerScreenContainer, TelvarenViewControl ownerViewControl) {
            _ownerScreenContainer = ownerScreenContainer;
            _ownerViewControl = ownerViewControl;
        }
        public void SetSystemDisplayName(string value) {
            _systemDisplayName = value;
        }
        /// <summary>
        /// Returns true only if every requested image was written. The three service lookups throw
        /// InvalidOperationException before the handler is subscribed, so they need no cleanup.
        /// Every return inside the try still passes through the finally, which restores the queue's
        /// original result and configuration, clears IsSaving, unsubscribes the handler and ends
        /// the display suspension.
        /// </summary>
        public bool SaveQueuedImages(ITelvarenSystem system, TelvarenImageSaveSettings saveSettings, string imageName) {
            bool result = false;
            ITelvarenResultsQueueService resultsQueueService = (ITelvarenResultsQueueService)system.GetService(typeof(ITelvarenResultsQueueService));
            if (resultsQueueService == null) {
                throw new InvalidOperationException();
            }
            // Kept so the finally block can put the queue back on the result that was current
            // before the save; a negative value means no current result.
            int savedQueuedImageIndex = resultsQueueService.ResultsIndex;
            ITelvarenImageConfigureService nativeImageService = (ITelvarenImageConfigureService)system.GetService(typeof(ITelvarenImageConfigureService));
            if (nativeImageService == null) {
                throw new InvalidOperationException();
            }
            TelvarenImageConfiguration nativeImageConfig = nativeImageService.ImageConfiguration;
            ITelvarenUpdateControl updateService = (ITelvarenUpdateControl)system.GetService(typeof(ITelvarenUpdateControl));
            if (updateService == null) {
                throw new InvalidOperationException();
            }
            // Must be attached before any GetQueuedImage call, since WaitForQueuedImage only sees
            // images that this handler stores.
            updateService.UpdateReceived += new EventHandler(updateService_UpdateReceived);
            try {
                resultsQueueService.IsSaving = true;
                if (saveSettings.SavePath == null) {
                    return false;
                }
                if (_ownerViewControl != null) {
                    _ownerViewControl.Update();
                }
                // Holds off display repaints during the save; each suspend is paired with a
                // resume, the last one being in the finally block.
                SuspendImageUpdates();
                if (saveSettings.SaveAllImages) {
                    // save all images
                    ITelvarenTaskResult[] queueStatus = resultsQueueService.GetStatus();
                    for (int queuedImageIndex = 0; queuedImageIndex < queueStatus.Length; queuedImageIndex++) {
                        // A zero sequence number marks an empty queue slot, which is skipped and
                        // gets no file.
                        if (queueStatus[queuedImageIndex].SequenceNumber != 0) {
                            if (_ownerViewControl != null) {
                                // Loading the result and briefly resuming updates lets the view
                                // show each image as it is saved.
                                GetQueuedImage(queuedImageIndex, resultsQueueService, nativeImageConfig, nativeImageService);
                                // update display with image
                                ResumeImageUpdates();
                                SuspendImageUpdates();
                            }
                            // The slot number is 1-based and two digits: slot 0 becomes "name_01"
                            // and slot 11 becomes "name_12".
                            string fileName = imageName + "_" + (queuedImageIndex + 1).ToString("00");
                            // save the image to the file
                            if (!SaveQueuedImage(system, queuedImageIndex, fileName, saveSettings.SavePath, false)) {
                                bool overwriteSucceeded = false;
                                // Only a refused overwrite gets a prompt; any other failure goes
                                // straight to the error message. Updates are resumed while the
                                // prompt is open and suspended again before the retry with
                                // overwrite set.
                                if (_overwriteFailed) {
                                    ResumeImageUpdates();
                                    if (PromptForOverwrite(fileName)) {
                                        SuspendImageUpdates();
                                        overwriteSucceeded = SaveQueuedImage(system, queuedImageIndex, fileName, saveSettings.SavePath, true);
                                    }
                                }
                                // overwrite failed
                                if (!overwriteSucceeded) {
                                    // In this branch the failure message appears even in silent
                                    // mode, unlike in the single-image branch.
                                    if (!_ownerScreenContainer.IsDisposed) {
                                        TelvarenMessageBox.Show(_ownerScreenContainer, Strings.FailedToSaveAllImages);
                                    }
                                    return false;
                                }
                            }
                            // if the owner window was closed then stop trying to save the images
                            if (_ownerScreenContainer.IsDisposed) {
                                return false;
                            }
                        }
                    }
                }
                else {
                    // save the single image
                    if (savedQueuedImageIndex < 0) {
                        savedQueuedImageIndex = resultsQueueService.GetStatus().Length - 1;
                    }
                    if (savedQueuedImageIndex < 0) {
                        return false;
                    }
                    if (!SaveQueuedImage(system, savedQueuedImageIndex, imageName, saveSettings.SavePath, false)) {
                        bool overwriteSucceeded = false;
                        if (_overwriteFailed) {
                            ResumeImageUpdates();
                            if (PromptForOverwrite(imageName)) {
                                SuspendImageUpdates();
                                overwriteSucceeded = SaveQueuedImage(system, savedQueuedImageIndex, imageName, saveSettings.SavePath, true);
                            }
                        }
                        if (!overwriteSucceeded) {
                            if (!_ownerScreenContainer.IsDisposed && !saveSettings.SilentMode) {
                                TelvarenMessageBox.Show(_ownerScreenContainer, Strings.FailedToSaveAllImages);
                            }
                            return false;
                        }
                    }
                }
                result = true;
                if (!saveSettings.SilentMode) {
                    TelvarenMessageBox.Show(_ownerScreenContainer, Strings.SaveImagesCompleted);
                }
            }
            catch (NotSupportedException) {
                TelvarenMessageBox.Show(_ownerScreenContainer, Strings.ErrorWritingImages);
            }
            catch (IOException) {
                TelvarenMessageBox.Show(_ownerScreenContainer, Strings.ErrorWritingImagesFullDevice);
            }
            catch (UnauthorizedAccessException) {
                TelvarenMessageBox.Show(_ownerScreenContainer, Strings.ErrorWritingImagesToDevice);
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException(Strings.ErrorSavingImage, ex);
                TelvarenMessageBox.Show(_ownerScreenContainer, Strings.ErrorSavingImage);
            }
            finally {
                // The nested try keeps a failure while restoring the view from skipping the state
                // reset in the inner finally.
                try {
                    CloseSaveImageConnection();
                    // restore the current queued image
                    GetQueuedImage(savedQueuedImageIndex, resultsQueueService, nativeImageConfig,
                        nativeImageService);
                }
                catch (Exception ex) {
                    TelvarenTrace.TraceError("After image save: " + ex.Message);
                }
                finally {
                    resultsQueueService.IsSaving = false;
                    // A new delegate for the same instance method compares equal to the one that
                    // was added, so this removes the subscription.
                    updateService.UpdateReceived -= new EventHandler(updateService_UpdateReceived);
                    ResumeImageUpdates();
                }
            }
            return result;
        }
        /// <summary>
        /// Returns false only when the user answers No. The message box reports its answer through
        /// a callback, so the method pumps window messages every 100 ms until the callback runs.
        /// The screen is enabled meanwhile so the box can be answered, and its earlier state is
        /// restored afterwards.
        /// </summary>
        private bool PromptForOverwrite(string fileName) {
            bool overwrite = true;
            bool mbClosed = false;
            bool screenEnabledState = _ownerScreenContainer.Enabled;
            if (!_ownerScreenContainer.Enabled) {
                _ownerScreenContainer.Enabled = true;
            }
            TelvarenMessageBox.Show(_ownerScreenContainer,
                string.Format(Strings.ImageAlreadyExists, fileName),
                null, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result) {
                if (result == TelvarenDialogResult.No) {
                    overwrite = false;
                }
                mbClosed = true;
            });
            while (!mbClosed) {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            _ownerScreenContainer.Enabled = screenEnabledState;
            return overwrite;
        }
        /// <summary>
        /// Probes "\Hard Disk", "\Hard Disk2" and "\Hard Disk3" in that order and returns the first
        /// that exists, or null if none does.
        /// </summary>
        private string GetThumbnailPath() {
            string path = null;
            bool pathFound = false;
            for (int pathSuffixNumber = 1; pathSuffixNumber <= 3; ++pathSuffixNumber) {
                path = "\\Hard Disk";
                if (pathSuffixNumber > 1) {
                    path += pathSuffixNumber.ToString();
                }
                if (Directory.Exists(path)) {
                    pathFound = true;
                    break;
                }
            }
            if (!pathFound) {
                return null;
            }
            return path;
        }
        /// <summary>
        /// A set counts as existing if either the single-image file or the first file of a numbered
        /// set is present; a missing folder means no conflict.
        /// </summary>
        private bool ImageSetExists(string savePath, string imageSetName) {
            if (!Directory.Exists(savePath)) {
                return false;
            }
            string partialFilePath = Path.Combine(savePath, imageSetName + ".bmp");
            if (File.Exists(partialFilePath)) {
                return true;
            }
            partialFilePath = Path.Combine(savePath, imageSetName + "_01.bmp");
            if (File.Exists(partialFilePath)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the display name with each banned character replaced by '_' so it can serve as a
        /// directory name; a name with none of them is returned unchanged.
        /// </summary>
        private string GetSystemNameDirectory() {
            string systemDisplayName = _systemDisplayName;
            if (systemDisplayName.IndexOfAny(s_BannedChars) != -1) {
                foreach (var ch in s_BannedChars) {
                    systemDisplayName = systemDisplayName.Replace(ch, '_');
                }
            }
            return systemDisplayName;
        }
        /// <summary>
        /// Writes one queued result to folderName/fileName.bmp. Returns false, without writing,
        /// when the file exists and overwrite is false. Also returns false when no matching image
        /// arrives after the retries or when the owner screen has been closed.
        /// </summary>
        private bool SaveQueuedImage(ITelvarenSystem system, int resultsIndex, string fileName, string folderName,
                    bool overwrite) {
            _overwriteFailed = false;
            ITelvarenUpdateControl updateService = (ITelvarenUpdateControl)system.GetService(typeof(ITelvarenUpdateControl));
            if (updateService == null) {
                throw new InvalidOperationException();
            }
            ITelvarenResultsQueueService resultsQueueService = (ITelvarenResultsQueueService)system.GetService(typeof(ITelvarenResultsQueueService));
            if (resultsQueueService == null) {
                throw new InvalidOperationException();
            }
            ITelvarenImageConfigureService nativeImageService = (ITelvarenImageConfigureService)system.GetService(typeof(ITelvarenImageConfigureService));
            if (nativeImageService == null) {
                throw new InvalidOperationException();
            }
            // Uses the native configuration, whose bounds and height are rewritten below for each
            // strip.
            TelvarenImageConfiguration nativeImageConfig = nativeImageService.NativeImageConfiguration;
            // The queue's own bounds are used first; the configuration's valid bounds apply only
            // when the queue reports an empty rectangle.
            TelvarenRectangleF validBounds = resultsQueueService.GetQueuedImageBounds();
            if (validBounds.IsEmpty) {
                validBounds = nativeImageConfig.ValidBounds;
            }
            int validHeight = (int)(validBounds.Size.Y);

            // calculate the number of rows we can handle without running out of memory
            int setValidHeight;
            // Strip height is 614400 divided by bytes per row, kept between 1 and the full height;
            // for Mono8 at 640 pixels wide, 614400 / 640 = 960 rows per strip. A binary image
            // narrower than 8 pixels gives 0 bytes per row, so the division throws and the catch
            // takes the whole height as one strip.
            try {
                int bytesPerRow;
                switch (nativeImageConfig.PixelFormat) {
                    case TelvarenPixelFormat.Binary:
                        bytesPerRow = (int)(validBounds.Size.X) / 8;
                        break;
                    case TelvarenPixelFormat.Mono8:
                    case TelvarenPixelFormat.Bayer8:
                        bytesPerRow = (int)(validBounds.Size.X);
                        break;
                    case TelvarenPixelFormat.Bgr24:
                        bytesPerRow = (int)(validBounds.Size.X) * 3;
                        break;
                    case TelvarenPixelFormat.Bgra32:
                        bytesPerRow = (int)(validBounds.Size.X) * 4;
                        break;
                    default:
                        // Any other pixel format is counted as 2 bytes per pixel.
                        bytesPerRow = (int)(validBounds.Size.X) * 2;
                        break;
                }
                int MaxValidHeight = 614400 / bytesPerRow;
                setValidHeight = Math.Max(1, Math.Min(validHeight, MaxValidHeight));
            }
            catch {
                setValidHeight = validHeight;
            }
            TelvarenVector2F pointFShift = validBounds.Location;
            Stream outStream = null;
            try {
                string filePath = Path.Combine(folderName, fileName + ".bmp");
                // The flag is reset on entry and set only here, so callers see it only for this
                // refusal.
                if (File.Exists(filePath) && !overwrite) {
                    _overwriteFailed = true;
                    return false;
                }
                // FileMode.Create truncates an existing file, which is how an allowed overwrite
                // replaces it.
                outStream = new FileStream(filePath, FileMode.Create);

                // send the image in pieces in order to handle large images because of memory limitations
                int nextValidImageYShift = 0;
                // The shift advances by the height of each returned buffer. For example, 2000
                // valid rows in 960-row strips give strips of 960, 960 and 80 rows at offsets 0,
                // 960 and 1920, when each buffer has the requested height.
                while (nextValidImageYShift < validHeight) {
                    int nextValidHeight = Math.Min(validHeight - nextValidImageYShift, setValidHeight);

                    // configure the image object to get a subrange of the queued image
                    nativeImageConfig.ValidBounds.SizeY = nextValidHeight;
                    nativeImageConfig.Size.Y = nextValidHeight;
                    nativeImageConfig.ValidBounds.Y = pointFShift.Y + nextValidImageYShift;

                    // try to get the new image
                    ITelvarenImage image = GetQueuedImage(resultsIndex, resultsQueueService,
                        nativeImageConfig, nativeImageService);
                    // The count drops only for a rejected result, which allows at most three
                    // further attempts. A result is rejected when it is missing or when its width
                    // or pixel format differs from what was requested.
                    int retryCount = 4;
                    while ((image == null || image.Buffer.Size.X != validBounds.Size.X ||
                            image.Buffer.PixelFormat != nativeImageConfig.PixelFormat) && --retryCount > 0) {
                        // dispose of image because it is not useful
                        if (image != null) {
                            image = null;
                            _imageReference.Set(null);
                            image = WaitForQueuedImage(10000);
                        }
                        // request a new one
                        if (image == null) {
                            image = GetQueuedImage(resultsIndex, resultsQueueService,
                                nativeImageConfig, nativeImageService);
                        }
                    }
                    // The counter reaches zero only when the last attempt still gave no usable
                    // image; success on any attempt leaves it above zero.
                    if (retryCount == 0) {
                        TelvarenMessageBox.Show(_ownerScreenContainer, string.Format(Strings.ImageIsNotAvailableToSave_1, fileName));
                        return false;
                    }

                    // write the image into the file
                    if (nextValidImageYShift == 0) {
                        // build up the Bitmap headers using the first image of stitched image
                        image.Buffer.WriteBitmapHeader(outStream, validHeight);
                    }
                    image.Buffer.WriteBitmapBody(outStream);
                    nextValidImageYShift += image.Buffer.Size.Y;
                    // release the reference on the image so it will be garbage collected if disposed
                    _imageReference.Set(null);
                }
            }
            finally {
                if (outStream != null) {
                    outStream.Close();
                }
                _imageReference.Set(null);
            }
            
            // Lets pending window messages run, including any that close the owner screen, which
            // is checked next.
            Application.DoEvents();

            // if the owner window was closed then stop trying to save the images
            if (_ownerScreenContainer.IsDisposed) {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Runs on each update from the system and keeps the newest queued image for
        /// WaitForQueuedImage. A sender that is not a system makes the cast throw; that and any
        /// other exception is logged, not propagated.
        /// </summary>
        private void updateService_UpdateReceived(object sender, EventArgs e) {
            try {
                ITelvarenSystem system = (ITelvarenSystem)sender;
                if (system == null) {
                    return;
                }
                ITelvarenResultsQueueService resultsQueueService = (ITelvarenResultsQueueService)system.GetService(typeof(ITelvarenResultsQueueService));
                if (resultsQueueService == null) {
                    return;
                }
                ITelvarenImage imageToDisplay = resultsQueueService.GetQueuedImage();
                _imageReference.Set(imageToDisplay);
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("updateService_UpdateReceived", ex);
            }
        }
        /// <summary>
        /// Keeps the current index while its name is free. With no file name it tries the default
        /// prefix plus the two-digit index, such as "01". With a file name it tries the name alone
        /// first, then the name with the next index, such as "part_02" when the index was 1. The
        /// static index is never lowered here, so later calls continue from the last number used.
        /// On any exception it returns the default prefix with the current index.
        /// </summary>
        public string GetImageSetName(TelvarenImageSaveSettings settings) {
            try {
                string preFix;
                if (settings.FileName.Length == 0) {
                    preFix = Strings.SaveImageDefaultFileNamePrefix + _imageSetIndex.ToString("00");
                }
                else {
                    preFix = settings.FileName;
                }
                while (ImageSetExists(settings.SavePath, preFix)) {
                    ++_imageSetIndex;
                    if (settings.FileName.Length == 0) {
                        preFix = Strings.SaveImageDefaultFileNamePrefix + _imageSetIndex.ToString("00");
                    }
                    else {
                        preFix = string.Format("{0}_{1}", settings.FileName, _imageSetIndex.ToString("00"));
                    }
                }
                return preFix;
            }
            catch (Exception ex) {
                TelvarenTrace.TraceError("Error searching for a directory: " + ex.Message);
            }
            return Strings.SaveImageDefaultFileNamePrefix + _imageSetIndex.ToString("00");
        }
        public void CloseSaveImageConnection() {
        }
        private void SuspendImageUpdates() {
            if (_ownerViewControl != null) {
                _ownerViewControl.BeginUpdate();
            }
        }
        private void ResumeImageUpdates() {
            if (_ownerViewControl != null) {
                _ownerViewControl.EndUpdate();
            }
        }
        /// <summary>
        /// Brings the queue to the requested configuration and result, waiting up to 10 s after
        /// each change, and requests the current image only if none has arrived, so one call can
        /// wait about 30 s. The reference is cleared before each change so an image from the old
        /// state is not taken as the answer.
        /// </summary>
        private ITelvarenImage GetQueuedImage(int resultsIndex, ITelvarenResultsQueueService queueService,
                    TelvarenImageConfiguration newConfiguration, ITelvarenImageConfigureService configureService) {
            if (queueService == null) {
                return null;
            }
            // Compared with the service's current configuration, so passing an unchanged
            // configuration does not trigger a reload.
            bool configChanged = configureService != null && !newConfiguration.Equals(configureService.ImageConfiguration);
            bool resultsIndexChanged = queueService.ResultsIndex != resultsIndex;
            ITelvarenImage image = _imageReference.Get();
            if (configChanged) {
                image = null;
                _imageReference.Set(null);
                configureService.ImageConfiguration = newConfiguration;
                image = WaitForQueuedImage(10000);
            }
            if (resultsIndexChanged) {
                image = null;
                _imageReference.Set(null);
                queueService.ResultsIndex = resultsIndex;
                image = WaitForQueuedImage(10000);
            }
            if (image == null) {
                image = null;
                _imageReference.Set(null);
                queueService.RequestQueuedImage();
                image = WaitForQueuedImage(10000);
            }
            return image;
        }
        /// <summary>
        /// Polls _imageReference every 50 ms, pumping window messages between checks. It stops when
        /// an image appears, when msec milliseconds pass or when the owner screen is disposed; the
        /// last two cases return null.
        /// </summary>
        private ITelvarenImage WaitForQueuedImage(int msec) {
            int startTime = Environment.TickCount;
            while (Environment.TickCount - startTime < msec) {
                if (_ownerScreenContainer.IsDisposed) {
                    return null;
                }
                ITelvarenImage image = _imageReference.Get();
                if (image != null) {
                    return image;
                } else {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }
            return null;
        }
    }
}
