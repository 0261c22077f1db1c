// Stand-in for the device: an in-process sensor reached by connection strings of type "telvaren-test",
// one per host name in the process. It is not a real sensor: a software trigger (or live acquisition)
// makes a synthetic image, a gradient with the sequence number drawn on it, and a pass/fail result.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Sensor
{
    public partial class TelvarenTestSensor : ITelvarenSystem, ITelvarenOnlineOfflineService, ITelvarenSoftwareTriggerService,
        ITelvarenUpdateControl, ITelvarenResultsQueueService, ITelvarenImageConfigureService, ITelvarenToolResultService,
        ITelvarenSystemSettingsService, ITelvarenLiveAcquisitionService, ITelvarenZoomPanSettingsService,
        ITelvarenFlipRotateSettingsService, ITelvarenViewService, ITelvarenScreenContainerProvider, INotifyPropertyChanged
    {
        public const int ImageWidth = 640;
        public const int ImageHeight = 480;
        public const int QueueLength = 6;

        static readonly Dictionary<string, TelvarenTestSensor> _sensors = new Dictionary<string, TelvarenTestSensor>(StringComparer.OrdinalIgnoreCase);

        readonly TelvarenSystemInformation _information;
        readonly TestResult[] _slots = new TestResult[QueueLength];
        readonly object[] _handedOn = { new ChangeJob(), new SaveJob(), new FileSystem(), new ImageTransfer(), new TaggedResults(),
            new RejectAction(), new EditCustomViewScreen(), new TrainFontScreen() };
        readonly System.Windows.Forms.Timer _liveTimer = new System.Windows.Forms.Timer { Interval = 200 };
        TelvarenCondition _softOnline = TelvarenCondition.False;
        int _sequenceNumber, _newestSlot = -1, _resultsIndex = -1;
        bool _frozen;
        TestResult _live;
        Bitmap _displayImage;
        TelvarenImageConfiguration _configuration;
        TelvarenVector2F _roiSize, _offset;
        TelvarenZoomMode _zoomMode = TelvarenZoomMode.ZoomToFit;
        bool _flip;
        int _rotates;
        // The adjustable settings as last saved: zoom/pan, then flip/rotate.
        TelvarenVector2F _savedRoiSize, _savedOffset;
        TelvarenZoomMode _savedZoomMode = TelvarenZoomMode.ZoomToFit;
        bool _savedFlip;
        int _savedRotates;

        TelvarenTestSensor(string host)
        {
            _information = new TelvarenSystemInformation(host, null, "Test", "", "", host, "Stand-in sensor", null, "Test", null);
            _configuration = NativeImageConfiguration;
            for (int i = 0; i < QueueLength; i++) _slots[i] = new TestResult(0, true, null);
            _liveTimer.Tick += delegate { _live = MakeResult(++_sequenceNumber); ImageChanged(); };
        }

        /// <summary>The one sensor of this host name in this process.</summary>
        public static TelvarenTestSensor GetSensor(string host)
        {
            TelvarenTestSensor sensor;
            if (!_sensors.TryGetValue(host, out sensor))
                _sensors[host] = sensor = new TelvarenTestSensor(host);
            return sensor;
        }

        public event EventHandler ServicesChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler UpdateReceived;
        public event EventHandler FrozenChanging;
        public event EventHandler FrozenChanged;
        public event EventHandler LiveAcquisitionPossibleChanged;
        /// <summary>Raised when the shown image or the settings it is shown by change.</summary>
        public event EventHandler DisplayChanged;

        public ITelvarenSystemInformation SystemInformation { get { return _information; } }

        public TelvarenSystemState SystemState
        {
            get { return _softOnline == TelvarenCondition.True ? TelvarenSystemState.Running : TelvarenSystemState.Offline; }
        }

        public object GetService(Type serviceType)
        {
            if (serviceType.IsInstanceOfType(this)) return this;
            foreach (object service in _handedOn)
                if (serviceType.IsInstanceOfType(service)) return service;
            return null;
        }

        void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        void ImageChanged()
        {
            DropDisplayImage();
            if (UpdateReceived != null) UpdateReceived(this, EventArgs.Empty);
            if (DisplayChanged != null) DisplayChanged(this, EventArgs.Empty);
        }

        #region Online / offline and trigger

        public TelvarenCondition SoftOnline
        {
            get { return _softOnline; }
            set
            {
                if (_softOnline == value) return;
                _softOnline = value;
                if (value == TelvarenCondition.True) LiveAcquisition = TelvarenCondition.False;
                RaisePropertyChanged("SoftOnline");
                RaisePropertyChanged("IsOnline");
            }
        }

        public TelvarenCondition IsOnline { get { return _softOnline; } }

        /// <summary>Setting True acquires one image into the results queue; it reads False.</summary>
        public TelvarenCondition Trigger
        {
            get { return TelvarenCondition.False; }
            set { if (value == TelvarenCondition.True) Acquire(); }
        }

        /// <summary>Acquires a new image and its result into the next queue slot.</summary>
        public void Acquire()
        {
            _newestSlot = (_newestSlot + 1) % QueueLength;
            _slots[_newestSlot] = MakeResult(++_sequenceNumber);
            if (!_frozen) _resultsIndex = _newestSlot;
            RaisePropertyChanged("Results");
            ImageChanged();
        }

        public void AcceptUpdate()
        {
            ImageChanged();
        }

        public int UpdateInterval { get; set; }

        #endregion

        #region Images and the results queue

        static TestResult MakeResult(int sequenceNumber)
        {
            byte[] pixels = new byte[ImageWidth * ImageHeight];
            using (var bitmap = new Bitmap(ImageWidth, ImageHeight, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, ImageWidth, ImageHeight),
                    Color.FromArgb(20, 20, 20), Color.FromArgb(235, 235, 235), 30f))
                using (var font = new Font(FontFamily.GenericSansSerif, 96, FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    g.FillRectangle(brush, 0, 0, ImageWidth, ImageHeight);
                    g.DrawString(sequenceNumber.ToString(), font, Brushes.Black, 40, 40);
                    g.DrawString(sequenceNumber.ToString(), font, Brushes.White, 36, 36);
                }
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, ImageWidth, ImageHeight), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[ImageWidth * 3];
                for (int y = 0; y < ImageHeight; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    for (int x = 0; x < ImageWidth; x++)
                        pixels[y * ImageWidth + x] = (byte)((row[3 * x] + row[3 * x + 1] + row[3 * x + 2]) / 3);
                }
                bitmap.UnlockBits(data);
            }
            return new TestResult(sequenceNumber, sequenceNumber % 4 != 0, new TelvarenImageBuffer(ImageWidth, ImageHeight, TelvarenPixelFormat.Mono8, pixels));
        }

        public ITelvarenTaskResult[] GetStatus() { return (ITelvarenTaskResult[])_slots.Clone(); }

        public int ResultsIndex
        {
            get { return _resultsIndex; }
            set
            {
                _resultsIndex = value;
                RaisePropertyChanged("Results");
                ImageChanged();
            }
        }

        public bool IsFrozen
        {
            get { return _frozen; }
            set
            {
                if (_frozen == value) return;
                if (FrozenChanging != null) FrozenChanging(this, EventArgs.Empty);
                _frozen = value;
                if (!value) _resultsIndex = _newestSlot;
                if (FrozenChanged != null) FrozenChanged(this, EventArgs.Empty);
                ImageChanged();
            }
        }

        public bool IsSaving { get; set; }

        TestResult Shown
        {
            get
            {
                if (_live != null) return _live;
                return _resultsIndex >= 0 && _resultsIndex < QueueLength ? _slots[_resultsIndex] : null;
            }
        }

        public TelvarenRectangleF GetQueuedImageBounds()
        {
            TestResult r = Shown;
            return r == null || r.Buffer == null ? new TelvarenRectangleF() : new TelvarenRectangleF(0, 0, r.Buffer.Size.X, r.Buffer.Size.Y);
        }

        /// <summary>The shown result's image, cut to the configuration's valid bounds, in its pixel format.</summary>
        public ITelvarenImage GetQueuedImage()
        {
            TestResult r = Shown;
            if (r == null || r.Buffer == null) return null;
            return new TelvarenImage(Configure(r.Buffer, _configuration));
        }

        public void RequestQueuedImage() { ImageChanged(); }

        static TelvarenImageBuffer Configure(TelvarenImageBuffer source, TelvarenImageConfiguration c)
        {
            TelvarenRectangleF b = c.ValidBounds;
            int x0 = (int)Math.Max(0, b.X), y0 = (int)Math.Max(0, b.Y);
            int w = b.IsEmpty ? source.Size.X - x0 : (int)Math.Min(b.SizeX, source.Size.X - x0);
            int h = b.IsEmpty ? source.Size.Y - y0 : (int)Math.Min(b.SizeY, source.Size.Y - y0);
            w = Math.Max(0, w); h = Math.Max(0, h);
            bool color = c.PixelFormat == TelvarenPixelFormat.Bgr24 || c.PixelFormat == TelvarenPixelFormat.Bgra32;
            int bytes = c.PixelFormat == TelvarenPixelFormat.Bgr24 ? 3 : c.PixelFormat == TelvarenPixelFormat.Bgra32 ? 4 : 1;
            byte[] pixels = new byte[w * h * bytes];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    byte v = source.Pixels[(y0 + y) * source.Size.X + x0 + x];
                    for (int k = 0; k < bytes; k++) pixels[(y * w + x) * bytes + k] = (color && k == 3) ? (byte)255 : v;
                }
            return new TelvarenImageBuffer(w, h, color ? c.PixelFormat : TelvarenPixelFormat.Mono8, pixels);
        }

        public TelvarenImageConfiguration ImageConfiguration
        {
            get { return _configuration.Clone(); }
            set
            {
                _configuration = value.Clone();
                RaisePropertyChanged("ImageConfiguration");
                ImageChanged();
            }
        }

        public TelvarenImageConfiguration NativeImageConfiguration
        {
            get
            {
                return new TelvarenImageConfiguration
                {
                    ImageQuality = TelvarenImageQuality.HighQuality,
                    PixelFormat = TelvarenPixelFormat.Mono8,
                    ValidBounds = new TelvarenRectangleF(0, 0, ImageWidth, ImageHeight),
                    Size = new TelvarenVector2F(ImageWidth, ImageHeight),
                };
            }
        }

        /// <summary>The shown image, flipped and rotated by the flip/rotate settings, for the views; made again when either changes.</summary>
        public Bitmap DisplayImage
        {
            get
            {
                TestResult r = Shown;
                if (r == null || r.Buffer == null) return null;
                if (_displayImage != null) return _displayImage;
                Bitmap bitmap = ((TelvarenImage)new TelvarenImage(r.Buffer)).Bitmap;
                RotateFlipType[] turns = { RotateFlipType.RotateNoneFlipNone, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate270FlipNone };
                bitmap.RotateFlip(turns[_rotates]);
                if (_flip) bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                return _displayImage = bitmap;
            }
        }

        void DropDisplayImage()
        {
            if (_displayImage != null) _displayImage.Dispose();
            _displayImage = null;
        }

        #endregion

        #region Live acquisition

        /// <summary>The stand-in camera can always stream live images.</summary>
        public bool LiveAcquisitionPossible { get { return true; } }

        /// <summary>Live acquisition is allowed while the sensor is offline.</summary>
        public bool LiveAcquisitionEnabled { get { return _softOnline != TelvarenCondition.True; } }

        public TelvarenCondition LiveAcquisition
        {
            get { return _liveTimer.Enabled ? TelvarenCondition.True : TelvarenCondition.False; }
            set
            {
                bool on = value == TelvarenCondition.True && LiveAcquisitionEnabled;
                if (on == _liveTimer.Enabled) return;
                _liveTimer.Enabled = on;
                if (!on) _live = null;
                ImageChanged();
            }
        }

        #endregion

        #region Zoom/pan, flip/rotate and system settings

        public TelvarenVector2F ROISize { get { return _roiSize; } }
        public TelvarenVector2F Offset { get { return _offset; } }
        public TelvarenZoomMode ZoomMode { get { return _zoomMode; } }

        public void SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode)
        {
            _roiSize = roiSize;
            _offset = offset;
            _zoomMode = zoomMode;
        }

        public void RaiseApplyZoomPanSettings()
        {
            if (DisplayChanged != null) DisplayChanged(this, EventArgs.Empty);
        }

        public bool Flip { get { return _flip; } }

        /// <summary>The rotation in degrees, a multiple of 90.</summary>
        public int RotateAngle { get { return _rotates * 90; } }

        /// <param name="rotates">Quarter turns clockwise.</param>
        public void SetFlipAndRotate(bool flip, int rotates)
        {
            _flip = flip;
            _rotates = rotates & 3;
            DropDisplayImage();
        }

        public void RaiseApplyFlipRotateSettings()
        {
            if (DisplayChanged != null) DisplayChanged(this, EventArgs.Empty);
        }

        /// <summary>Puts back the adjustable settings as last saved.</summary>
        public void LoadSystemSettings()
        {
            SetZoomPanSettings(_savedRoiSize, _savedOffset, _savedZoomMode);
            SetFlipAndRotate(_savedFlip, _savedRotates);
            RaiseApplyZoomPanSettings();
        }

        public void SaveSystemSettings()
        {
            _savedRoiSize = _roiSize;
            _savedOffset = _offset;
            _savedZoomMode = _zoomMode;
            _savedFlip = _flip;
            _savedRotates = _rotates;
        }

        #endregion

        public ITelvarenScreenContainer ScreenContainer { get; set; }

        class TestResult : ITelvarenTaskResult
        {
            public TestResult(int sequenceNumber, bool passed, TelvarenImageBuffer buffer)
            {
                SequenceNumber = sequenceNumber;
                Passed = passed;
                Buffer = buffer;
            }

            public int SequenceNumber { get; private set; }
            public bool Passed { get; private set; }
            public TelvarenImageBuffer Buffer { get; private set; }
        }

        // The services the library only hands on to its caller.
        class ChangeJob : ITelvarenChangeJobService { }
        class SaveJob : ITelvarenSaveJobService { }
        class FileSystem : ITelvarenFileSystemService { }
        class ImageTransfer : ITelvarenImageTransferService { }
        class TaggedResults : ITelvarenTaggedResultsService { }
        class RejectAction : ITelvarenResultsQueueRejectActionService { }
        class EditCustomViewScreen : ITelvarenEditCustomViewScreenService { }
        class TrainFontScreen : ITelvarenTrainFontScreenService { }
    }
}
