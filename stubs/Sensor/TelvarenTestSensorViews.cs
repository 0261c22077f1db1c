// Stand-in for the device: the stand-in sensor's named views and its one editable region.
using System;
using System.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Sensor
{
    public partial class TelvarenTestSensor
    {
        public const string ImageView = "Image";
        public const string ResultsView = "Results";
        public const string RegionView = "Region";

        static readonly ITelvarenNamedItem[] _views =
        {
            new TelvarenNamedItem(ImageView, "Image", "The image"),
            new TelvarenNamedItem(ResultsView, "Results", "The image and its result"),
            new TelvarenNamedItem(RegionView, "Region", "The image and the inspection region"),
        };

        TelvarenTestRegion _region;

        public ITelvarenNamedItem[] AvailableViews { get { return (ITelvarenNamedItem[])_views.Clone(); } }

        /// <summary>The inspection region, editable through the region view.</summary>
        public TelvarenTestRegion Region
        {
            get { return _region ?? (_region = new TelvarenTestRegion(100, 100, 200, 150)); }
        }

        /// <summary>A new view of that name; null gives the image alone.</summary>
        public ITelvarenView CreateView(string browseName)
        {
            switch (browseName)
            {
                case null:
                    return new SensorImageView(this);
                case ImageView:
                    return new TelvarenAggregateView(new SensorImageView(this));
                case ResultsView:
                    return new TelvarenAggregateView(new SensorImageView(this), new ResultTextView(this));
                case RegionView:
                    var graphics = new TelvarenGraphicsView(new TelvarenRectangleF(0, 0, ImageWidth, ImageHeight),
                        h => ((TelvarenTestRegion)h).Rectangle, Region);
                    var view = new TelvarenAggregateView(new SensorImageView(this), graphics);
                    graphics.GraphicTouched += delegate { EditView(view); };
                    return view;
                default:
                    return null;
            }
        }

        /// <summary>A touch on the region asks the edit service of the screen container to edit the view, unless a screen (such as that edit screen) shows.</summary>
        void EditView(ITelvarenView view)
        {
            var container = ScreenContainer as TelvarenScreenContainer;
            if (container != null && container.CurrentScreen != null) return;
            var provider = ScreenContainer as ITelvarenServiceProvider;
            var editService = provider == null ? null : provider.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
            if (editService != null && editService.CanEdit(view))
                editService.BeginEdit(view, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, "Region", null);
        }

        /// <summary>The sensor's image in a zoom/pan view, painted again whenever it changes.</summary>
        class SensorImageView : TelvarenZoomPanView
        {
            readonly TelvarenTestSensor _sensor;

            public SensorImageView(TelvarenTestSensor sensor) : base(sensor, () => sensor.DisplayImage)
            {
                _sensor = sensor;
                _sensor.DisplayChanged += Sensor_DisplayChanged;
            }

            void Sensor_DisplayChanged(object sender, EventArgs e) { Update(); }

            public override void Dispose()
            {
                _sensor.DisplayChanged -= Sensor_DisplayChanged;
                base.Dispose();
            }
        }

        /// <summary>The shown result's sequence number and pass/fail.</summary>
        class ResultTextView : TelvarenViewBase
        {
            readonly TelvarenTestSensor _sensor;

            public ResultTextView(TelvarenTestSensor sensor) { _sensor = sensor; }

            public override void Paint(Graphics g, Rectangle bounds)
            {
                TestResult r = _sensor.Shown;
                if (r == null || r.SequenceNumber == 0) return;
                using (var font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold))
                    g.DrawString("#" + r.SequenceNumber + (r.Passed ? " Pass" : " Fail"), font, r.Passed ? Brushes.LimeGreen : Brushes.Red, bounds.X + 8, bounds.Y + 8);
            }
        }
    }

    /// <summary>A rectangular region whose handle is its top-left corner, moved by nudges or by its X and Y parameters.</summary>
    public class TelvarenTestRegion : ITelvarenEditableGraphicHandle
    {
        float _x, _y;
        readonly float _width, _height;
        TelvarenRectangleF _bounds = new TelvarenRectangleF(float.MinValue / 4, float.MinValue / 4, float.MaxValue / 2, float.MaxValue / 2);

        public TelvarenTestRegion(float x, float y, float width, float height)
        {
            _x = x; _y = y; _width = width; _height = height;
        }

        public event EventHandler HandleMoved;

        /// <summary>The region in image coordinates.</summary>
        public TelvarenRectangleF Rectangle { get { return new TelvarenRectangleF(_x, _y, _width, _height); } }

        /// <summary>The rectangle the handle (the top-left corner) is kept within.</summary>
        public TelvarenRectangleF Bounds
        {
            get { return _bounds; }
            set { _bounds = value; MoveTo(_x, _y); }
        }

        public string DisplayName { get { return "Region"; } }

        public int ChangeMode { get { return 0; } }

        public TelvarenCardinalDirections NudgeDirections
        {
            get
            {
                return TelvarenCardinalDirections.N | TelvarenCardinalDirections.NorthEast | TelvarenCardinalDirections.E | TelvarenCardinalDirections.SouthEast
                    | TelvarenCardinalDirections.S | TelvarenCardinalDirections.SouthWest | TelvarenCardinalDirections.W | TelvarenCardinalDirections.NorthWest;
            }
        }

        public ITelvarenEditableNumber[] GetParameters()
        {
            return new ITelvarenEditableNumber[]
            {
                new Parameter(this, 0, "X", _x, _bounds.X, _bounds.X + _bounds.SizeX),
                new Parameter(this, 1, "Y", _y, _bounds.Y, _bounds.Y + _bounds.SizeY),
            };
        }

        public void Nudge(float distance, TelvarenCardinalDirections direction)
        {
            float dx = 0, dy = 0;
            if ((direction & (TelvarenCardinalDirections.N | TelvarenCardinalDirections.NorthEast | TelvarenCardinalDirections.NorthWest)) != 0) dy -= distance;
            if ((direction & (TelvarenCardinalDirections.S | TelvarenCardinalDirections.SouthEast | TelvarenCardinalDirections.SouthWest)) != 0) dy += distance;
            if ((direction & (TelvarenCardinalDirections.E | TelvarenCardinalDirections.NorthEast | TelvarenCardinalDirections.SouthEast)) != 0) dx += distance;
            if ((direction & (TelvarenCardinalDirections.W | TelvarenCardinalDirections.NorthWest | TelvarenCardinalDirections.SouthWest)) != 0) dx -= distance;
            MoveTo(_x + dx, _y + dy);
        }

        public void SetParameter(int index, double value)
        {
            if (index == 0) MoveTo((float)value, _y);
            else if (index == 1) MoveTo(_x, (float)value);
        }

        /// <summary>Moves the handle within its bounds; HandleMoved is raised only when it moves.</summary>
        void MoveTo(float x, float y)
        {
            float oldX = _x, oldY = _y;
            _x = Math.Max(_bounds.X, Math.Min(_bounds.X + _bounds.SizeX, x));
            _y = Math.Max(_bounds.Y, Math.Min(_bounds.Y + _bounds.SizeY, y));
            if ((_x != oldX || _y != oldY) && HandleMoved != null) HandleMoved(this, EventArgs.Empty);
        }

        class Parameter : ITelvarenEditableNumber
        {
            readonly TelvarenTestRegion _region;
            readonly int _index;
            double _value;

            public Parameter(TelvarenTestRegion region, int index, string prompt, double value, double minimum, double maximum)
            {
                _region = region; _index = index; Prompt = prompt; _value = value; Minimum = minimum; Maximum = maximum;
            }

            public double Value
            {
                get { return _value; }
                set { _value = value; _region.SetParameter(_index, value); }
            }

            public double Minimum { get; private set; }
            public double Maximum { get; private set; }
            public double StepSize { get { return 1; } }
            public int DecimalPlaces { get { return 0; } }
            public string Prompt { get; private set; }
        }
    }
}
