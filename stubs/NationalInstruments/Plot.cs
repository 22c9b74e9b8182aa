// Stand-in for the charting control library's data side (namespaces NationalInstruments and
// NationalInstruments.UI: DataConverter, ScatterPlot, XAxis/YAxis, Range, the enums and event types),
// which cannot be had here. Own code written from the calls of GarveZa.Plugin.Graph.NI and
// GarveZa.Plugin.Scatterplot, with only the members they use. The graph and legend controls that
// draw these are in Graph.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace NationalInstruments
{
    public static class DataConverter
    {
        /// <summary>
        /// A DateTime becomes the seconds since 1/1/0001 as a double, and such a double a DateTime
        /// again; other values go through System.Convert.
        /// </summary>
        public static object Convert(object value, Type type)
        {
            if (value is DateTime && type == typeof(double))
                return ((DateTime)value).Ticks / 1e7;
            if (value is double && type == typeof(DateTime))
                return new DateTime((long)((double)value * 1e7));
            return System.Convert.ChangeType(value, type);
        }
    }
}

namespace NationalInstruments.UI
{
    public enum PointStyle { None, SolidCircle, SolidDiamond, Plus }
    public enum LineStyle { Solid, None }
    public enum AxisMode { AutoScaleLoose, Fixed }
    public enum Border { Solid, None }
    public enum FormatStringMode { Generic, DateTime }

    [Flags]
    public enum GraphInteractionModes { None = 0, ZoomX = 1, ZoomY = 2, PanX = 4, PanY = 8, EditRange = 16 }

    /// <summary>What a left drag in the plot area does.</summary>
    public enum GraphDefaultInteractionMode { None, ZoomXY, ZoomXMode, PanX, BothPan }

    public class ActionEventArgs : EventArgs { }
    public delegate void ActionEventHandler(object sender, ActionEventArgs e);

    public class XAxisEventArgs : EventArgs
    {
        public XAxisEventArgs(XAxis axis) { XAxis = axis; }
        public XAxis XAxis { get; private set; }
    }
    public delegate void XAxisEventHandler(object sender, XAxisEventArgs e);

    public class ComponentDrawArgs
    {
        public ComponentDrawArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    public class Range
    {
        public Range(double minimum, double maximum) { Minimum = minimum; Maximum = maximum; }
        public double Minimum { get; private set; }
        public double Maximum { get; private set; }
        public override bool Equals(object o) { Range r = o as Range; return r != null && r.Minimum == Minimum && r.Maximum == Maximum; }
        public override int GetHashCode() { return Minimum.GetHashCode() ^ Maximum.GetHashCode(); }
    }

    public class FormatString
    {
        private FormatStringMode mode;
        private string format;

        public FormatString(FormatStringMode mode, string format) { this.mode = mode; this.format = format; }

        internal string Format(double value)
        {
            try
            {
                if (mode == FormatStringMode.DateTime)
                    return ((DateTime)DataConverter.Convert(value, typeof(DateTime))).ToString(format);
                return value.ToString(format);
            }
            catch (ArgumentOutOfRangeException) { return value.ToString("G5"); }
        }
    }

    /// <summary>
    /// A list that tells its owner of every change (the item added, or null after a removal); the
    /// graph uses it for its plots and axes, the legend for its items.
    /// </summary>
    public class ItemCollection<T> : Collection<T> where T : class
    {
        private readonly Action<T> changed;

        internal ItemCollection(Action<T> changed) { this.changed = changed; }

        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); changed(item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(null); }
        protected override void ClearItems() { base.ClearItems(); changed(null); }
    }

    public class AxisDivisions
    {
        public Color GridColor = Color.LightGray, TickColor = Color.Black;
        public bool GridVisible, TickVisible;
        public int TickLength;
        public double Interval, Base;
        public FormatString LabelFormat;
    }

    public abstract class Axis
    {
        private Range range = new Range(0, 10);
        private string caption;
        internal WindowsForms.ScatterGraph Owner;

        public AxisDivisions MajorDivisions { get; private set; }
        public AxisDivisions MinorDivisions { get; private set; }
        public AxisMode Mode { get; set; }
        /// <summary>True: the graph picks the tick spacing; false: MajorDivisions/MinorDivisions' Base and Interval.</summary>
        public bool AutoSpacing { get; set; }

        protected Axis()
        {
            MajorDivisions = new AxisDivisions { TickVisible = true, TickLength = 5 };
            MinorDivisions = new AxisDivisions { TickLength = 3 };
            AutoSpacing = true;
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; if (Owner != null) Owner.Invalidate(); }
        }

        public Range Range
        {
            get { return range; }
            set
            {
                if (range.Equals(value))
                    return;
                range = value;
                if (Owner != null)
                    Owner.OnRangeChanged(this);
            }
        }
    }

    public class XAxis : Axis { }
    public class YAxis : Axis { }

    /// <summary>
    /// Holds up to HistoryCapacity x/y points (the oldest go first) and draws them as a line and
    /// points on its axes. An axis is fitted to the data of the plots that may scale it.
    /// </summary>
    public class ScatterPlot
    {
        private readonly List<double> xs = new List<double>(), ys = new List<double>();
        private int capacity = 1000;
        internal WindowsForms.ScatterGraph Owner;

        public ScatterPlot() { LineColor = PointColor = Color.Red; LineWidth = 1; PointSize = new Size(5, 5); CanScaleXAxis = CanScaleYAxis = true; }
        public ScatterPlot(XAxis xAxis, YAxis yAxis) : this() { XAxis = xAxis; YAxis = yAxis; }

        public XAxis XAxis { get; set; }
        public YAxis YAxis { get; set; }
        public Color LineColor { get; set; }
        public Color PointColor { get; set; }
        public float LineWidth { get; set; }
        public LineStyle LineStyle { get; set; }
        public PointStyle PointStyle { get; set; }
        public Size PointSize { get; set; }
        public bool ToolTipsEnabled { get; set; }
        public bool CanScaleXAxis { get; set; }
        public bool CanScaleYAxis { get; set; }

        public int HistoryCapacity
        {
            get { return capacity; }
            set { capacity = value; Trim(); }
        }

        public int HistoryCount { get { return xs.Count; } }

        public void PlotXY(double[] xData, double[] yData)
        {
            xs.Clear();
            ys.Clear();
            int n = Math.Min(xData.Length, yData.Length);
            for (int i = 0; i < n; i++) { xs.Add(xData[i]); ys.Add(yData[i]); }
            Trim();
        }

        public void PlotXYAppend(double xData, double yData)
        {
            xs.Add(xData);
            ys.Add(yData);
            Trim();
        }

        public void ClearData() { xs.Clear(); ys.Clear(); Changed(); }
        public double[] GetXData() { return xs.ToArray(); }
        public double[] GetYData() { return ys.ToArray(); }

        private void Trim()
        {
            int extra = xs.Count - capacity;
            if (extra > 0) { xs.RemoveRange(0, extra); ys.RemoveRange(0, extra); }
            Changed();
        }

        private void Changed() { if (Owner != null) Owner.Invalidate(); }
    }

    public class LegendItem
    {
        public string Text { get; set; }
        /// <summary>The plot whose line and point look the item shows.</summary>
        public ScatterPlot Source { get; set; }
    }
}
