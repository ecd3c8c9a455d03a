// Plain stand-in for the chart control (a renderer), used because Mono's chart control is
// unimplemented. It holds the chart's elements and paints them with ChartRenderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private Color _borderColor;

        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Series = new ChartElementCollection<Series>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Annotations = new ChartElementCollection<Annotation>(this);
            Printing = new PrintingManager(this);
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartElementCollection<Series> Series { get; private set; }
        public ChartElementCollection<Legend> Legends { get; private set; }
        public ChartElementCollection<Annotation> Annotations { get; private set; }
        public PrintingManager Printing { get; private set; }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ChartRenderer.Paint(this, e.Graphics, ClientRectangle);
        }
    }

    public class PrintingManager
    {
        private readonly Chart _chart;

        internal PrintingManager(Chart chart)
        {
            _chart = chart;
        }

        // Paints the chart, as on screen, into the given rectangle.
        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            ChartRenderer.Paint(_chart, graphics, position);
        }
    }

    // What the chart's collections hold: a named element tied to the chart it repaints.
    public abstract class ChartElement
    {
        internal readonly ChartLink Link = new ChartLink();

        public string Name { get; set; }
    }

    public class ChartElementCollection<T> : IEnumerable<T> where T : ChartElement
    {
        private readonly List<T> _items = new List<T>();
        private readonly Chart _chart;

        internal ChartElementCollection(Chart chart)
        {
            _chart = chart;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }

        internal int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        public T this[string name]
        {
            get
            {
                T item = _items.Find(i => i.Name == name);
                if (item == null)
                {
                    throw new ArgumentException("No chart element named '" + name + "'.");
                }
                return item;
            }
        }

        /// <summary>
        /// The name is not checked, so an empty or repeated name is kept as given and the name
        /// indexer then finds the first match, where the library's collections name unnamed
        /// elements and reject a name already in use.
        /// </summary>
        public void Add(T item)
        {
            _items.Add(item);
            item.Link.Chart = _chart;
            _chart.Invalidate();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    internal sealed class ChartLink
    {
        public Chart Chart;

        public void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }

        public void Changed()
        {
            if (Chart != null)
            {
                Chart.Invalidate();
            }
        }
    }
}
