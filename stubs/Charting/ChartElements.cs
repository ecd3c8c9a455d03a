// Plain stand-in for the chart control (a renderer), used because Mono's chart control is
// unimplemented. These are the chart's elements; a change to one repaints its chart.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisEnabled
    {
        Auto,
        True,
        False
    }

    public enum AxisType
    {
        Primary,
        Secondary
    }

    public enum SeriesChartType
    {
        Point,
        FastLine,
        Line
    }

    public class ChartArea : ChartElement
    {
        private Color _backColor;

        public ChartArea() : this("")
        {
        }

        public ChartArea(string name)
        {
            Name = name;
            AxisX = new Axis(Link);
            AxisY = new Axis(Link);
            AxisY2 = new Axis(Link);
        }

        public Color BackColor { get { return _backColor; } set { Link.Set(ref _backColor, value); } }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
    }

    public class Axis
    {
        private readonly ChartLink _link;
        private AxisEnabled _enabled;
        private double _minimum = double.NaN;
        private double _maximum = double.NaN;
        private string _title;
        private Color _titleForeColor = Color.Black;
        private Color _lineColor = Color.Black;
        private bool _isStartedFromZero = true;

        internal Axis(ChartLink link)
        {
            _link = link;
            MajorGrid = new Grid(link) { Enabled = true };
            MinorGrid = new Grid(link);
            MajorTickMark = new TickMark(link) { Enabled = true };
            MinorTickMark = new TickMark(link);
            LabelStyle = new LabelStyle(link);
            ScaleView = new AxisScaleView(link);
        }

        public AxisEnabled Enabled { get { return _enabled; } set { _link.Set(ref _enabled, value); } }
        // Minimum and Maximum: NaN takes them from the data.
        public double Minimum { get { return _minimum; } set { _link.Set(ref _minimum, value); } }
        public double Maximum { get { return _maximum; } set { _link.Set(ref _maximum, value); } }
        public string Title { get { return _title; } set { _link.Set(ref _title, value); } }
        public Color TitleForeColor { get { return _titleForeColor; } set { _link.Set(ref _titleForeColor, value); } }
        public Color LineColor { get { return _lineColor; } set { _link.Set(ref _lineColor, value); } }
        public bool IsStartedFromZero { get { return _isStartedFromZero; } set { _link.Set(ref _isStartedFromZero, value); } }
        public Grid MajorGrid { get; private set; }
        public Grid MinorGrid { get; private set; }
        public TickMark MajorTickMark { get; private set; }
        public TickMark MinorTickMark { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public AxisScaleView ScaleView { get; private set; }
    }

    public class Grid
    {
        private readonly ChartLink _link;
        private bool _enabled;
        private double _interval;
        private double _intervalOffset;
        private Color _lineColor = Color.Black;

        internal Grid(ChartLink link)
        {
            _link = link;
        }

        public bool Enabled { get { return _enabled; } set { _link.Set(ref _enabled, value); } }
        // Interval 0: about five steps over the axis.
        public double Interval { get { return _interval; } set { _link.Set(ref _interval, value); } }
        public double IntervalOffset { get { return _intervalOffset; } set { _link.Set(ref _intervalOffset, value); } }
        public Color LineColor { get { return _lineColor; } set { _link.Set(ref _lineColor, value); } }
    }

    public class TickMark
    {
        private readonly ChartLink _link;
        private bool _enabled;

        internal TickMark(ChartLink link)
        {
            _link = link;
        }

        public bool Enabled { get { return _enabled; } set { _link.Set(ref _enabled, value); } }
    }

    public class LabelStyle
    {
        private readonly ChartLink _link;
        private string _format;
        private Color _foreColor = Color.Black;

        internal LabelStyle(ChartLink link)
        {
            _link = link;
        }

        public string Format { get { return _format; } set { _link.Set(ref _format, value); } }
        public Color ForeColor { get { return _foreColor; } set { _link.Set(ref _foreColor, value); } }
    }

    // The stand-in does not zoom: the whole axis is always shown.
    public class AxisScaleView
    {
        private readonly ChartLink _link;

        internal AxisScaleView(ChartLink link)
        {
            _link = link;
        }

        public void ZoomReset(int numberOfViews)
        {
            _link.Changed();
        }
    }

    public class Series : ChartElement
    {
        private Color _color;
        /// <summary>
        /// A new Series starts as a Line chart in this stub, whereas the library's Series starts as
        /// Column, which this stub's SeriesChartType does not have.
        /// </summary>
        private SeriesChartType _chartType = SeriesChartType.Line;
        private string _chartArea;
        private string _legend;
        private AxisType _yAxisType;
        private int _borderWidth = 1;

        public Series() : this("")
        {
        }

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(Link);
        }

        public Color Color { get { return _color; } set { Link.Set(ref _color, value); } }
        public SeriesChartType ChartType { get { return _chartType; } set { Link.Set(ref _chartType, value); } }
        // ChartArea: the area's name; the first area when empty or unknown.
        public string ChartArea { get { return _chartArea; } set { Link.Set(ref _chartArea, value); } }
        public string Legend { get { return _legend; } set { Link.Set(ref _legend, value); } }
        public AxisType YAxisType { get { return _yAxisType; } set { Link.Set(ref _yAxisType, value); } }
        public int BorderWidth { get { return _borderWidth; } set { Link.Set(ref _borderWidth, value); } }
        public DataPointCollection Points { get; private set; }
    }

    public class DataPointCollection
    {
        private readonly ChartLink _link;
        private readonly List<DataPoint> _points = new List<DataPoint>();

        internal DataPointCollection(ChartLink link)
        {
            _link = link;
        }

        public int Count
        {
            get { return _points.Count; }
        }

        public DataPoint this[int index]
        {
            get { return _points[index]; }
        }

        public void AddXY(double xValue, double yValue)
        {
            _points.Add(new DataPoint(_link) { XValue = xValue, YValues = new[] { yValue } });
            _link.Changed();
        }

        public void Clear()
        {
            _points.Clear();
            _link.Changed();
        }
    }

    public class DataPoint
    {
        private readonly ChartLink _link;
        private Color _color;

        internal DataPoint(ChartLink link)
        {
            _link = link;
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        // Color: empty draws the point as part of its series, else as a mark of this colour.
        public Color Color { get { return _color; } set { _link.Set(ref _color, value); } }
    }

    public class Legend : ChartElement
    {
        private bool _enabled = true;
        private Color _backColor;
        private Color _foreColor = Color.Black;

        public Legend() : this("")
        {
        }

        public Legend(string name)
        {
            Name = name;
        }

        public bool Enabled { get { return _enabled; } set { Link.Set(ref _enabled, value); } }
        public Color BackColor { get { return _backColor; } set { Link.Set(ref _backColor, value); } }
        public Color ForeColor { get { return _foreColor; } set { Link.Set(ref _foreColor, value); } }
    }

    // Annotations["name"] gives this base, whose Text the project sets.
    public abstract class Annotation : ChartElement
    {
        private string _text;
        private double _x;
        private double _y;
        private Color _foreColor = Color.Black;
        private Font _font;

        public string Text { get { return _text; } set { Link.Set(ref _text, value); } }
        // X, Y: the top left corner, in percent of the chart's width and height.
        public double X { get { return _x; } set { Link.Set(ref _x, value); } }
        public double Y { get { return _y; } set { Link.Set(ref _y, value); } }
        public Color ForeColor { get { return _foreColor; } set { Link.Set(ref _foreColor, value); } }
        // Font: null takes the chart's.
        public Font Font { get { return _font; } set { Link.Set(ref _font, value); } }
    }

    public class TextAnnotation : Annotation
    {
    }
}
