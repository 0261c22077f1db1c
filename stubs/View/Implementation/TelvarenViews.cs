// Stand-in for the unavailable framework: the view kinds the library walks (aggregate, zoom/pan,
// graphics) and the view of one system connection. Painting is plain: the sensor's current image,
// placed by its zoom/pan and flip/rotate settings, with the graphics drawn over it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{
    public abstract class TelvarenViewBase : ITelvarenView, ITelvarenServiceProvider
    {
        bool _enabled = true;

        public event EventHandler Disposed;
        public event EventHandler Changed;

        public virtual bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public bool IsDisposed { get; private set; }

        public virtual bool OnKeystroke(TelvarenKeystroke keystroke) { return false; }

        public abstract void Paint(Graphics g, Rectangle bounds);

        public virtual bool Touch(Point location, Rectangle bounds) { return false; }

        public virtual object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        protected void RaiseChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        protected void ChildChanged(object sender, EventArgs e) { RaiseChanged(); }

        public virtual void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            if (Disposed != null) Disposed(this, EventArgs.Empty);
        }
    }

    /// <summary>A view made of child views painted over one another, or side by side when Tiled.</summary>
    public class TelvarenAggregateView : TelvarenViewBase
    {
        readonly List<ITelvarenView> _views = new List<ITelvarenView>();

        public TelvarenAggregateView(params ITelvarenView[] views)
        {
            foreach (ITelvarenView v in views) AddView(v);
        }

        public bool Tiled { get; set; }

        public ITelvarenView[] GetViews() { return _views.ToArray(); }

        public void AddView(ITelvarenView view)
        {
            _views.Add(view);
            view.Changed += ChildChanged;
            RaiseChanged();
        }

        public void ClearViews()
        {
            foreach (ITelvarenView v in _views)
            {
                v.Changed -= ChildChanged;
                v.Dispose();
            }
            _views.Clear();
            RaiseChanged();
        }

        Rectangle ChildBounds(int i, Rectangle bounds)
        {
            if (!Tiled || _views.Count < 2) return bounds;
            int w = bounds.Width / _views.Count;
            return new Rectangle(bounds.X + i * w, bounds.Y, w, bounds.Height);
        }

        /// <summary>Places graphics children by the image of the zoom/pan child before them.</summary>
        void PlaceGraphics(Rectangle bounds)
        {
            ZoomPanTransform transform = null;
            for (int i = 0; i < _views.Count; i++)
            {
                var zp = _views[i] as TelvarenZoomPanView;
                if (zp != null && !Tiled) transform = zp.GetTransform(ChildBounds(i, bounds));
                var gv = _views[i] as TelvarenGraphicsView;
                if (gv != null && transform != null) gv.Transform = transform;
            }
        }

        public override void Paint(Graphics g, Rectangle bounds)
        {
            PlaceGraphics(bounds);
            for (int i = 0; i < _views.Count; i++)
                _views[i].Paint(g, ChildBounds(i, bounds));
        }

        public override bool Touch(Point location, Rectangle bounds)
        {
            PlaceGraphics(bounds);
            for (int i = _views.Count - 1; i >= 0; i--)
            {
                Rectangle b = ChildBounds(i, bounds);
                if (b.Contains(location) && _views[i].Enabled && _views[i].Touch(location, b))
                    return true;
            }
            return false;
        }

        public override bool OnKeystroke(TelvarenKeystroke keystroke)
        {
            foreach (ITelvarenView v in _views)
                if (v.OnKeystroke(keystroke)) return true;
            return false;
        }

        /// <summary>The service from this view or the first child that has it.</summary>
        public override object GetService(Type serviceType)
        {
            object service = base.GetService(serviceType);
            foreach (ITelvarenView v in _views)
            {
                if (service != null) break;
                var provider = v as ITelvarenServiceProvider;
                if (provider != null) service = provider.GetService(serviceType);
            }
            return service;
        }

        public override void Dispose()
        {
            ClearViews();
            base.Dispose();
        }
    }

    /// <summary>Maps image coordinates to screen coordinates of one painted view.</summary>
    public class ZoomPanTransform
    {
        public ZoomPanTransform(RectangleF source, RectangleF destination)
        {
            Source = source;
            Destination = destination;
        }

        /// <summary>The image part shown, in image coordinates.</summary>
        public RectangleF Source { get; private set; }
        /// <summary>Where it shows, in screen coordinates.</summary>
        public RectangleF Destination { get; private set; }

        public RectangleF ToScreen(RectangleF r)
        {
            float sx = Destination.Width / Source.Width, sy = Destination.Height / Source.Height;
            return new RectangleF(Destination.X + (r.X - Source.X) * sx, Destination.Y + (r.Y - Source.Y) * sy, r.Width * sx, r.Height * sy);
        }

        public PointF ToImage(Point p)
        {
            float sx = Source.Width / Destination.Width, sy = Source.Height / Destination.Height;
            return new PointF(Source.X + (p.X - Destination.X) * sx, Source.Y + (p.Y - Destination.Y) * sy);
        }
    }

    /// <summary>
    /// Shows a system's current image by that system's zoom/pan and flip/rotate settings, and is the
    /// controller that changes them.
    /// </summary>
    public class TelvarenZoomPanView : TelvarenViewBase, ITelvarenZoomPanViewControllerService
    {
        readonly ITelvarenSystem _system;
        readonly Func<Bitmap> _image;

        /// <param name="image">The image to show, already flipped and rotated as the system's settings say.</param>
        public TelvarenZoomPanView(ITelvarenSystem system, Func<Bitmap> image)
        {
            _system = system;
            _image = image;
        }

        public ITelvarenZoomPanSettingsService ZoomPanSettings
        {
            get { return (ITelvarenZoomPanSettingsService)_system.GetService(typeof(ITelvarenZoomPanSettingsService)); }
        }

        ITelvarenFlipRotateSettingsService FlipRotate
        {
            get { return (ITelvarenFlipRotateSettingsService)_system.GetService(typeof(ITelvarenFlipRotateSettingsService)); }
        }

        public ZoomPanFlags ZoomPanState { get; set; }

        public bool ClickToZoomIn { get; set; }

        /// <summary>Called when the system's image or settings change.</summary>
        public void Update() { RaiseChanged(); }

        SizeF ImageSize
        {
            get
            {
                Bitmap b = _image();
                return b == null ? new SizeF(640, 480) : new SizeF(b.Width, b.Height);
            }
        }

        public ZoomPanTransform GetTransform(Rectangle bounds)
        {
            SizeF image = ImageSize;
            ITelvarenZoomPanSettingsService s = ZoomPanSettings;
            TelvarenZoomMode mode = s == null ? TelvarenZoomMode.ZoomToFit : s.ZoomMode;
            RectangleF source = new RectangleF(PointF.Empty, image);
            if (mode == TelvarenZoomMode.Manual && s.ROISize.X > 0 && s.ROISize.Y > 0)
                source = new RectangleF(s.Offset.X, s.Offset.Y, s.ROISize.X, s.ROISize.Y);
            float scale;
            switch (mode)
            {
                case TelvarenZoomMode.OneToOne: scale = 1; break;
                case TelvarenZoomMode.ZoomToFill: scale = Math.Max(bounds.Width / source.Width, bounds.Height / source.Height); break;
                default: scale = Math.Min(bounds.Width / source.Width, bounds.Height / source.Height); break;
            }
            SizeF shown = new SizeF(source.Width * scale, source.Height * scale);
            RectangleF destination = new RectangleF(bounds.X + (bounds.Width - shown.Width) / 2, bounds.Y + (bounds.Height - shown.Height) / 2, shown.Width, shown.Height);
            return new ZoomPanTransform(source, destination);
        }

        public override void Paint(Graphics g, Rectangle bounds)
        {
            Bitmap image = _image();
            if (image == null) return;
            ZoomPanTransform t = GetTransform(bounds);
            GraphicsState state = g.Save();
            g.SetClip(bounds);
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.DrawImage(image, t.ToScreen(new RectangleF(PointF.Empty, image.Size)));
            g.Restore(state);
        }

        void SetZoom(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode mode)
        {
            ITelvarenZoomPanSettingsService s = ZoomPanSettings;
            if (s == null) return;
            s.SetZoomPanSettings(roiSize, offset, mode);
            s.RaiseApplyZoomPanSettings();
            RaiseChanged();
        }

        public void ZoomToFit() { SetZoom(TelvarenVector2F.Empty, TelvarenVector2F.Empty, TelvarenZoomMode.ZoomToFit); }

        public void ZoomToFill() { SetZoom(TelvarenVector2F.Empty, TelvarenVector2F.Empty, TelvarenZoomMode.ZoomToFill); }

        /// <summary>Shows the image pixel for pixel.</summary>
        public void ZoomManual() { SetZoom(TelvarenVector2F.Empty, TelvarenVector2F.Empty, TelvarenZoomMode.OneToOne); }

        public void ZoomReset() { ZoomToFit(); }

        public void ZoomIn() { Zoom(0.5f); }

        public void ZoomOut() { Zoom(2f); }

        /// <summary>Scales the shown part about its centre, never past the whole image.</summary>
        void Zoom(float factor)
        {
            ITelvarenZoomPanSettingsService s = ZoomPanSettings;
            if (s == null) return;
            SizeF image = ImageSize;
            RectangleF current = s.ZoomMode == TelvarenZoomMode.Manual && s.ROISize.X > 0
                ? new RectangleF(s.Offset.X, s.Offset.Y, s.ROISize.X, s.ROISize.Y)
                : new RectangleF(PointF.Empty, image);
            float w = Math.Min(image.Width, Math.Max(8, current.Width * factor));
            float h = Math.Min(image.Height, Math.Max(8, current.Height * factor));
            float x = Math.Max(0, Math.Min(image.Width - w, current.X + (current.Width - w) / 2));
            float y = Math.Max(0, Math.Min(image.Height - h, current.Y + (current.Height - h) / 2));
            SetZoom(new TelvarenVector2F(w, h), new TelvarenVector2F(x, y), TelvarenZoomMode.Manual);
        }

        public void RotateClockwise() { Rotate(1); }

        public void RotateCounterClockwise() { Rotate(3); }

        void Rotate(int quarterTurns)
        {
            ITelvarenFlipRotateSettingsService fr = FlipRotate;
            if (fr == null) return;
            fr.SetFlipAndRotate(fr.Flip, (fr.RotateAngle / 90 + quarterTurns) & 3);
            fr.RaiseApplyFlipRotateSettings();
            RaiseChanged();
        }

        /// <summary>A touch while zooming by touch zooms in, or out when ClickToZoomIn is off.</summary>
        public override bool Touch(Point location, Rectangle bounds)
        {
            if ((ZoomPanState & ZoomPanFlags.User) == 0) return false;
            if (ClickToZoomIn) ZoomIn();
            else ZoomOut();
            return true;
        }
    }

    /// <summary>Graphics drawn over an image, with handles that an edit screen can select and move.</summary>
    public class TelvarenGraphicsView : TelvarenViewBase
    {
        readonly List<ITelvarenEditableGraphicHandle> _handles = new List<ITelvarenEditableGraphicHandle>();
        readonly Func<ITelvarenEditableGraphicHandle, TelvarenRectangleF> _regionOf;
        ITelvarenEditableGraphicHandle _selected;

        /// <param name="frameBounds">The image's rectangle.</param>
        /// <param name="regionOf">The rectangle each handle's graphic covers, in image coordinates.</param>
        public TelvarenGraphicsView(TelvarenRectangleF frameBounds, Func<ITelvarenEditableGraphicHandle, TelvarenRectangleF> regionOf,
            params ITelvarenEditableGraphicHandle[] handles)
        {
            FrameBounds = frameBounds;
            EditBounds = frameBounds;
            _regionOf = regionOf;
            foreach (ITelvarenEditableGraphicHandle h in handles)
            {
                _handles.Add(h);
                h.HandleMoved += ChildChanged;
            }
            AllowEditing = true;
        }

        public event EventHandler SelectedHandleChanged;
        /// <summary>Raised when a touch lands on a graphic.</summary>
        public event EventHandler GraphicTouched;

        public bool AllowEditing { get; set; }
        public TelvarenRectangleF FrameBounds { get; private set; }
        /// <summary>Where a graphic must stay to be accepted.</summary>
        public TelvarenRectangleF EditBounds { get; private set; }
        internal ZoomPanTransform Transform { get; set; }

        /// <summary>The rectangle the selected handle's graphic covers.</summary>
        public TelvarenRectangleF BoundingBox
        {
            get { return _selected == null ? new TelvarenRectangleF() : _regionOf(_selected); }
        }

        public ITelvarenEditableGraphicHandle SelectedHandle
        {
            get { return _selected; }
            set
            {
                if (_selected == value) return;
                _selected = value;
                if (SelectedHandleChanged != null) SelectedHandleChanged(this, EventArgs.Empty);
                RaiseChanged();
            }
        }

        public int[] SelectedIndices
        {
            get { return _selected == null ? new int[0] : new[] { _handles.IndexOf(_selected) }; }
            set { SelectedHandle = (value == null || value.Length == 0) ? null : _handles[value[0]]; }
        }

        public void SelectNextVisibleHandle()
        {
            if (_handles.Count == 0) return;
            SelectedHandle = _handles[(_handles.IndexOf(_selected) + 1) % _handles.Count];
        }

        /// <summary>A square icon of the colour for a handle's change mode.</summary>
        public ITelvarenImage GetHandleIcon(int changeMode, TelvarenColor color)
        {
            var bitmap = new Bitmap(24, 24);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush b = new SolidBrush(color.ToColor()))
                g.FillRectangle(b, 4, 4, 16, 16);
            return TelvarenImage.CacheBitmap(bitmap);
        }

        public override void Paint(Graphics g, Rectangle bounds)
        {
            if (Transform == null) return;
            foreach (ITelvarenEditableGraphicHandle h in _handles)
            {
                TelvarenRectangleF r = _regionOf(h);
                RectangleF s = Transform.ToScreen(new RectangleF(r.X, r.Y, r.SizeX, r.SizeY));
                using (Pen p = new Pen(h == _selected ? Color.Orange : Color.Lime, 2))
                    g.DrawRectangle(p, s.X, s.Y, s.Width, s.Height);
            }
        }

        public override bool Touch(Point location, Rectangle bounds)
        {
            if (Transform == null) return false;
            PointF p = Transform.ToImage(location);
            foreach (ITelvarenEditableGraphicHandle h in _handles)
            {
                TelvarenRectangleF r = _regionOf(h);
                if (p.X >= r.X && p.Y >= r.Y && p.X <= r.X + r.SizeX && p.Y <= r.Y + r.SizeY)
                {
                    if (AllowEditing) SelectedHandle = h;
                    if (GraphicTouched != null) GraphicTouched(this, EventArgs.Empty);
                    return true;
                }
            }
            return false;
        }
    }
}
