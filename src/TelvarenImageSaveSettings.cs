namespace Cognex.Telvaren.Components {
    using System.Windows.Forms;
    using Cognex.Telvaren;

    /// <summary>
    /// Class containing the settings used for configuring the image save dialog.
    /// </summary>
    public class TelvarenImageSaveSettings {
        private bool _silentMode;
        /// <summary>
        /// Null is never stored in either string, because the setters turn it into "".
        /// </summary>
        private string _savePath = "";
        private string _fileName = "";
        private bool _saveAllImages = true;

        public TelvarenImageSaveSettings() {
            _savePath = GetDefaultImageSavePath();
        }
        /// <summary>
        /// Fixed device folder, used until SavePath is set.
        /// </summary>
        private string GetDefaultImageSavePath() {
            return "/DiskOnChip";
        }
        /// <summary>
        /// Default path to save images to.
        /// </summary>
        public string SavePath {
            get {
                return _savePath;
            }
            set {
                if (value == null) {
                    value = "";
                }
                _savePath = value;
            }
        }
        /// <summary>
        /// Default file name to populate the file name edit box with.
        /// </summary>
        public string FileName {
            get {
                return _fileName;
            }
            // An empty file name makes the saver generate default numbered set names.
            set {
                if (value == null) {
                    value = "";
                }
                _fileName = value;
            }
        }
        /// <summary>
        /// SaveAllImages sets the save to save all images.
        /// </summary>
        /// <remarks>
        /// If set to false the save dialog will save only the currently displayed image.
        /// </remarks>
        public bool SaveAllImages {
            get {
                return _saveAllImages;
            }
            // Defaults to true, which saves every occupied queue slot.
            set {
                _saveAllImages = value;
            }
        }
        /// <summary>
        /// Sets a mode when no message boxes appear during the save.
        /// </summary>
        /// <remarks>
        /// In the silent mode the message boxes indicating a successful save or cancel of the image
        /// save will not be displayed. Messages that indicate overwriting a file, an error attempting
        /// to save, and out of disk space messages will appear.
        /// </remarks>
        public bool SilentMode {
            get {
                return _silentMode;
            }
            set {
                _silentMode = value;
            }
        }
    }
}
