// Stand-in for the charting control library's Windows Forms controls (namespace
// NationalInstruments.UI.WindowsForms: ScatterGraph, Legend), which cannot be had here. Own code written
// from the calls of GarveZa.Plugin.Graph.NI and GarveZa.Plugin.Scatterplot, with only
// the members they use: the graph draws its plots as lines and points on its axes (ticks, grid, labels,
// captions), fits each axis to the plots that may scale it, zooms and pans with a left drag as
// InteractionModeDefault says, keeps the ranges before each zoom or pan for UndoZoomPan and
// ResetZoomPan, and draws itself into any Graphics (Draw) for printing and JPEG. The legend draws one
// line-and-point sample with its text per item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class ScatterGraph : Control, ISupportInitialize
    {
        private readonly Stack<Dictionary<Axis, Range>> undo = new Stack<Dictionary<Axis, Range>>();
        private Dictionary<Axis, Range> dragRanges;
        private Point dragStart, dragNow;
        private bool dragging;
        private Rectangle plotArea;

        public ScatterGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            PlotAreaColor = Color.Black;
            SelectionColor = Color.Gold;
            Plots = new ItemCollection<ScatterPlot>(p => { if (p != null) p.Owner = this; Invalidate(); });
            XAxes = new ItemCollection<XAxis>(a => { if (a != null) a.Owner = this; Invalidate(); });
            YAxes = new ItemCollection<YAxis>(a => { if (a != null) a.Owner = this; Invalidate(); });
        }

        public Color PlotAreaColor { get; set; }
        public Border PlotAreaBorder { get; set; }
        public Color SelectionColor { get; set; }
        public GraphInteractionModes InteractionMode { get; set; }
        public GraphDefaultInteractionMode InteractionModeDefault { get; set; }
        public ItemCollection<ScatterPlot> Plots { get; private set; }
        public ItemCollection<XAxis> XAxes { get; private set; }
        public ItemCollection<YAxis> YAxes { get; private set; }

        public event ActionEventHandler Zoom;
        public event ActionEventHandler Pan;
        public event ActionEventHandler ZoomPanReset;
        public event XAxisEventHandler XAxisRangeChanged;

        public void BeginInit() { }
        public void EndInit() { }

        internal void OnRangeChanged(Axis axis)
        {
            if (axis is XAxis && XAxisRangeChanged != null)
                XAxisRangeChanged(this, new XAxisEventArgs((XAxis)axis));
            Invalidate();
        }

        public void Draw(ComponentDrawArgs args)
        {
            Render(args.Graphics, args.Bounds);
        }

        public void UndoZoomPan()
        {
            if (undo.Count > 0)
                Restore(undo.Pop());
        }

        /// <summary>Back to the ranges before the first zoom or pan.</summary>
        public void ResetZoomPan()
        {
            Dictionary<Axis, Range> first = null;
            while (undo.Count > 0)
                first = undo.Pop();
            if (first != null)
                Restore(first);
            if (ZoomPanReset != null)
                ZoomPanReset(this, new ActionEventArgs());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            plotArea = Render(e.Graphics, ClientRectangle);
            if (dragging && !Panning)
            {
                Rectangle sel = Selection();
                using (Pen pen = new Pen(SelectionColor, 2))
                    e.Graphics.DrawRectangle(pen, sel);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && InteractionModeDefault != GraphDefaultInteractionMode.None && plotArea.Contains(e.Location))
            {
                dragStart = dragNow = e.Location;
                dragRanges = Ranges();
                dragging = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging)
                return;
            dragNow = e.Location;
            if (Panning)
                PanBy(dragNow.X - dragStart.X, dragNow.Y - dragStart.Y);
            Invalidate();
        }

        /// <summary>The zoom or pan is done, and its event raised, before the MouseUp handlers run.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging)
            {
                dragging = false;
                dragNow = e.Location;
                int dx = dragNow.X - dragStart.X, dy = dragNow.Y - dragStart.Y;
                if (Panning && (dx != 0 || dy != 0))
                {
                    undo.Push(dragRanges);
                    PanBy(dx, dy);
                    if (Pan != null)
                        Pan(this, new ActionEventArgs());
                }
                else if (!Panning && Math.Abs(dx) > 3 && (Math.Abs(dy) > 3 || InteractionModeDefault == GraphDefaultInteractionMode.ZoomXMode))
                {
                    undo.Push(dragRanges);
                    Rectangle sel = Selection();
                    foreach (XAxis a in XAxes)
                        a.Range = new Range(Value(dragRanges[a], sel.Left, true), Value(dragRanges[a], sel.Right, true));
                    if (InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY)
                        foreach (YAxis a in YAxes)
                            a.Range = new Range(Value(dragRanges[a], sel.Bottom, false), Value(dragRanges[a], sel.Top, false));
                    if (Zoom != null)
                        Zoom(this, new ActionEventArgs());
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        private bool Panning
        {
            get { return InteractionModeDefault == GraphDefaultInteractionMode.PanX || InteractionModeDefault == GraphDefaultInteractionMode.BothPan; }
        }

        private Rectangle Selection()
        {
            Rectangle sel = Rectangle.FromLTRB(Math.Min(dragStart.X, dragNow.X), Math.Min(dragStart.Y, dragNow.Y),
                Math.Max(dragStart.X, dragNow.X), Math.Max(dragStart.Y, dragNow.Y));
            if (InteractionModeDefault == GraphDefaultInteractionMode.ZoomXMode)
                sel = Rectangle.FromLTRB(sel.Left, plotArea.Top, sel.Right, plotArea.Bottom);
            return Rectangle.Intersect(sel, plotArea);
        }

        private void PanBy(int dx, int dy)
        {
            foreach (XAxis a in XAxes)
            {
                Range r = dragRanges[a];
                double d = dx * (r.Maximum - r.Minimum) / plotArea.Width;
                a.Range = new Range(r.Minimum - d, r.Maximum - d);
            }
            if (InteractionModeDefault == GraphDefaultInteractionMode.BothPan)
                foreach (YAxis a in YAxes)
                {
                    Range r = dragRanges[a];
                    double d = dy * (r.Maximum - r.Minimum) / plotArea.Height;
                    a.Range = new Range(r.Minimum + d, r.Maximum + d);
                }
        }

        private double Value(Range r, int pixel, bool x)
        {
            double span = r.Maximum - r.Minimum;
            return x ? r.Minimum + (pixel - plotArea.Left) * span / plotArea.Width
                     : r.Minimum + (plotArea.Bottom - pixel) * span / plotArea.Height;
        }

        private Dictionary<Axis, Range> Ranges()
        {
            Dictionary<Axis, Range> ranges = new Dictionary<Axis, Range>();
            foreach (Axis a in XAxes) ranges[a] = a.Range;
            foreach (Axis a in YAxes) ranges[a] = a.Range;
            return ranges;
        }

        private static void Restore(Dictionary<Axis, Range> ranges)
        {
            foreach (KeyValuePair<Axis, Range> pair in ranges)
                pair.Key.Range = pair.Value;
        }

        /// <summary>An axis takes the span of the data of its plots that may scale it, plus 5 % each side.</summary>
        private void Fit(Axis axis, bool x)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (ScatterPlot p in Plots)
            {
                if (x ? (p.XAxis != axis || !p.CanScaleXAxis) : (p.YAxis != axis || !p.CanScaleYAxis))
                    continue;
                foreach (double v in x ? p.GetXData() : p.GetYData())
                    if (!double.IsNaN(v) && !double.IsInfinity(v)) { min = Math.Min(min, v); max = Math.Max(max, v); }
            }
            if (min > max)
                return;
            double pad = max > min ? (max - min) * 0.05 : Math.Max(Math.Abs(min) * 0.05, 1);
            axis.Range = new Range(min - pad, max + pad);
        }

        private Rectangle Render(Graphics g, Rectangle b)
        {
            if (!dragging)
            {
                foreach (XAxis a in XAxes) Fit(a, true);
                foreach (YAxis a in YAxes) Fit(a, false);
            }
            using (Brush back = new SolidBrush(BackColor))
                g.FillRectangle(back, b);
            Rectangle area = Rectangle.FromLTRB(b.Left + 70, b.Top + 10, b.Right - 55, b.Bottom - 38);
            if (area.Width < 2 || area.Height < 2)
                return area;
            using (Brush fill = new SolidBrush(PlotAreaColor))
                g.FillRectangle(fill, area);
            // Only the first X axis and the first Y axis get ticks, grid, labels and a caption in
            // this stub, whereas the library draws every visible axis of the graph.
            if (XAxes.Count > 0) DrawAxis(g, XAxes[0], area, true);
            if (YAxes.Count > 0) DrawAxis(g, YAxes[0], area, false);
            GraphicsState state = g.Save();
            g.SetClip(area);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (ScatterPlot p in Plots)
                DrawPlot(g, p, area);
            g.Restore(state);
            if (PlotAreaBorder != Border.None)
                g.DrawRectangle(Pens.Black, area);
            return area;
        }

        private static float Map(double v, Range r, int from, int to)
        {
            double p = from + (v - r.Minimum) / (r.Maximum - r.Minimum) * (to - from);
            return (float)Math.Max(-1e5, Math.Min(1e5, p));
        }

        /// <summary>1, 2 or 5 times a power of ten, at least the given step.</summary>
        private static double Nice(double step)
        {
            double p = Math.Pow(10, Math.Floor(Math.Log10(step)));
            return step <= p ? p : step <= 2 * p ? 2 * p : step <= 5 * p ? 5 * p : 10 * p;
        }

        private void DrawAxis(Graphics g, Axis axis, Rectangle area, bool x)
        {
            Range r = axis.Range;
            double span = r.Maximum - r.Minimum;
            if (!(span > 0))
                return;
            double major = axis.MajorDivisions.Interval, minor = axis.MinorDivisions.Interval;
            double majorBase = axis.MajorDivisions.Base, minorBase = axis.MinorDivisions.Base;
            if (axis.AutoSpacing)
            {
                major = Nice(span / Math.Max(2, (x ? area.Width / 100 : area.Height / 20)));
                minor = major / 5;
                majorBase = minorBase = 0;
            }
            Divisions(g, axis.MinorDivisions, r, minorBase, minor, area, x, false);
            Divisions(g, axis.MajorDivisions, r, majorBase, major, area, x, true);
            if (string.IsNullOrEmpty(axis.Caption))
                return;
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                if (x)
                    g.DrawString(axis.Caption, Font, Brushes.Black, (area.Left + area.Right) / 2f, area.Bottom + 20, center);
                else
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(area.Left - 66, (area.Top + area.Bottom) / 2f);
                    g.RotateTransform(-90);
                    g.DrawString(axis.Caption, Font, Brushes.Black, 0, 0, center);
                    g.Restore(state);
                }
            }
        }

        private void Divisions(Graphics g, AxisDivisions d, Range r, double start, double interval, Rectangle area, bool x, bool labels)
        {
            if (!(interval > 0) || (r.Maximum - r.Minimum) / interval > 200 || (!d.GridVisible && !d.TickVisible))
                return;
            double first = start + Math.Ceiling((r.Minimum - start) / interval - 1e-9) * interval;
            using (Pen grid = new Pen(d.GridColor), tick = new Pen(d.TickColor))
            using (StringFormat fmt = new StringFormat { Alignment = x ? StringAlignment.Center : StringAlignment.Far })
                for (int k = 0; first + k * interval <= r.Maximum + interval * 1e-9; k++)
                {
                    double v = first + k * interval;
                    float p = x ? Map(v, r, area.Left, area.Right) : Map(v, r, area.Bottom, area.Top);
                    string text = d.LabelFormat != null ? d.LabelFormat.Format(v) : Math.Round(v, 10).ToString("G6");
                    if (x)
                    {
                        if (d.GridVisible) g.DrawLine(grid, p, area.Top, p, area.Bottom);
                        if (d.TickVisible) g.DrawLine(tick, p, area.Bottom, p, area.Bottom + d.TickLength);
                        if (labels) g.DrawString(text, Font, Brushes.Black, p, area.Bottom + 5, fmt);
                    }
                    else
                    {
                        if (d.GridVisible) g.DrawLine(grid, area.Left, p, area.Right, p);
                        if (d.TickVisible) g.DrawLine(tick, area.Left - d.TickLength, p, area.Left, p);
                        if (labels) g.DrawString(text, Font, Brushes.Black, area.Left - 6, p - Font.Height / 2f, fmt);
                    }
                }
        }

        private static void DrawPlot(Graphics g, ScatterPlot plot, Rectangle area)
        {
            double[] xs = plot.GetXData(), ys = plot.GetYData();
            if (plot.XAxis == null || plot.YAxis == null || xs.Length == 0)
                return;
            PointF[] points = new PointF[xs.Length];
            for (int i = 0; i < xs.Length; i++)
                points[i] = new PointF(Map(xs[i], plot.XAxis.Range, area.Left, area.Right), Map(ys[i], plot.YAxis.Range, area.Bottom, area.Top));
            // In this stub, every line style other than None is drawn as a solid line, whereas the
            // library draws its dashed and dotted styles as such.
            if (plot.LineStyle != LineStyle.None && points.Length > 1)
                using (Pen pen = new Pen(plot.LineColor, plot.LineWidth))
                    g.DrawLines(pen, points);
            foreach (PointF p in points)
                DrawPoint(g, plot, p);
        }

        internal static void DrawPoint(Graphics g, ScatterPlot plot, PointF p)
        {
            float w = plot.PointSize.Width / 2f, h = plot.PointSize.Height / 2f;
            // Only three point styles are drawn in this stub, and any other style draws no point,
            // whereas the library draws each of its point styles.
            using (Brush brush = new SolidBrush(plot.PointColor))
            using (Pen pen = new Pen(plot.PointColor))
                switch (plot.PointStyle)
                {
                    case PointStyle.SolidCircle:
                        g.FillEllipse(brush, p.X - w, p.Y - h, 2 * w, 2 * h);
                        break;
                    case PointStyle.SolidDiamond:
                        g.FillPolygon(brush, new[] { new PointF(p.X, p.Y - h), new PointF(p.X + w, p.Y), new PointF(p.X, p.Y + h), new PointF(p.X - w, p.Y) });
                        break;
                    case PointStyle.Plus:
                        g.DrawLine(pen, p.X - w, p.Y, p.X + w, p.Y);
                        g.DrawLine(pen, p.X, p.Y - h, p.X, p.Y + h);
                        break;
                }
        }
    }

    public class Legend : Control, ISupportInitialize
    {
        public Legend()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Items = new ItemCollection<LegendItem>(i => Invalidate());
            ItemSize = new Size(16, 16);
        }

        public ItemCollection<LegendItem> Items { get; private set; }
        public Size ItemSize { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        public void Draw(ComponentDrawArgs args)
        {
            Render(args.Graphics, args.Bounds);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Render(e.Graphics, ClientRectangle);
        }

        private void Render(Graphics g, Rectangle b)
        {
            using (Brush back = new SolidBrush(BackColor))
                g.FillRectangle(back, b);
            int y = b.Top + 4;
            foreach (LegendItem item in Items)
            {
                Rectangle icon = new Rectangle(b.Left + 4, y, ItemSize.Width, ItemSize.Height);
                ScatterPlot p = item.Source;
                float mid = icon.Top + icon.Height / 2f;
                if (p != null)
                {
                    if (p.LineStyle != LineStyle.None)
                        using (Pen pen = new Pen(p.LineColor, p.LineWidth))
                            g.DrawLine(pen, icon.Left, mid, icon.Right, mid);
                    ScatterGraph.DrawPoint(g, p, new PointF(icon.Left + icon.Width / 2f, mid));
                }
                g.DrawString(item.Text, Font, Brushes.Black, icon.Right + 4, mid - Font.Height / 2f);
                y += ItemSize.Height + 4;
            }
        }
    }
}
