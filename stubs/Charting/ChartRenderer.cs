// Plain stand-in for the chart control (a renderer), used because Mono's chart control is
// unimplemented. It paints a chart into any Graphics: screen, bitmap or printer page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class ChartRenderer
    {
        private const float Pad = 4;
        private static readonly Color[] Palette = { Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod };

        // An axis: whether it is shown, its range, major steps and label width.
        private sealed class Scale
        {
            public Axis Axis;
            public bool Shown;
            public double Min = double.PositiveInfinity;
            public double Max = double.NegativeInfinity;
            public double Step;
            public List<double> Majors;
            public float LabelWidth;
        }

        public static void Paint(Chart chart, Graphics g, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            GraphicsState state = g.Save();
            g.IntersectClip(bounds);
            Fill(g, chart.BackColor, bounds);
            float fh = chart.Font.GetHeight(g);
            RectangleF rest = bounds;
            // Every enabled legend takes a column at the right edge that lists all series, and its
            // Docking is never read, whereas the chart control docks each legend as that property
            // says.
            foreach (Legend legend in chart.Legends)
            {
                if (legend.Enabled && chart.Series.Count > 0)
                {
                    float width = 0;
                    foreach (Series s in chart.Series)
                    {
                        width = Math.Max(width, g.MeasureString(s.Name ?? "", chart.Font).Width + fh + 3 * Pad);
                    }
                    rest.Width -= width;
                    var box = new RectangleF(rest.Right, rest.Y + Pad, width - Pad, chart.Series.Count * fh + Pad);
                    Fill(g, legend.BackColor, box);
                    for (int i = 0; i < chart.Series.Count; i++)
                    {
                        float y = box.Y + Pad / 2 + i * fh;
                        Fill(g, ColorOf(chart, i), new RectangleF(box.X + Pad, y + fh / 4, fh - Pad, fh / 2));
                        Text(g, chart.Series[i].Name, chart.Font, legend.ForeColor, box.X + fh + Pad, y, null);
                    }
                }
            }
            // All chart areas are drawn into the same remaining rectangle, so several areas
            // overlap, whereas the chart control gives each area its own place in the chart.
            foreach (ChartArea area in chart.ChartAreas)
            {
                DrawArea(chart, area, g, rest, fh);
            }
            foreach (Annotation a in chart.Annotations)
            {
                float x = bounds.X + (float)(Finite(a.X) * bounds.Width / 100);
                float y = bounds.Y + (float)(Finite(a.Y) * bounds.Height / 100);
                Text(g, a.Text, a.Font ?? chart.Font, a.ForeColor, x, y, null);
            }
            using (var pen = new Pen(chart.BorderColor))
            {
                g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
            g.Restore(state);
        }

        private static void Fill(Graphics g, Color color, RectangleF r)
        {
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, r);
            }
        }

        private static void Text(Graphics g, string text, Font font, Color color, float x, float y, StringFormat format)
        {
            using (var brush = new SolidBrush(color))
            {
                g.DrawString(text ?? "", font, brush, x, y, format ?? StringFormat.GenericDefault);
            }
        }

        private static double Finite(double v)
        {
            return double.IsNaN(v) || double.IsInfinity(v) ? 0 : v;
        }

        private static double YOf(DataPoint p)
        {
            return p.YValues != null && p.YValues.Length > 0 ? p.YValues[0] : double.NaN;
        }

        private static Color ColorOf(Chart chart, int i)
        {
            Color color = chart.Series[i].Color;
            return color.IsEmpty ? Palette[i % Palette.Length] : color;
        }

        private static void DrawArea(Chart chart, ChartArea area, Graphics g, RectangleF r, float fh)
        {
            var series = new List<Series>();
            foreach (Series s in chart.Series)
            {
                if (s.ChartArea == area.Name || (string.IsNullOrEmpty(s.ChartArea) && area == chart.ChartAreas[0]))
                {
                    series.Add(s);
                }
            }
            bool primary = series.Exists(s => s.YAxisType == AxisType.Primary);
            bool secondary = series.Exists(s => s.YAxisType == AxisType.Secondary);
            Scale x = MakeScale(g, chart.Font, area.AxisX, primary, series, null);
            Scale y = MakeScale(g, chart.Font, area.AxisY, primary, series, AxisType.Primary);
            Scale y2 = MakeScale(g, chart.Font, area.AxisY2, secondary, series, AxisType.Secondary);
            float left = Margin(y, fh, y.LabelWidth), right = Margin(y2, fh, y2.LabelWidth);
            float bottom = Margin(x, fh, fh), top = Pad + fh / 2;
            var plot = new RectangleF(r.X + left, r.Y + top, r.Width - left - right, r.Height - top - bottom);
            if (plot.Width < 2 || plot.Height < 2)
            {
                return;
            }
            if (!area.BackColor.IsEmpty)
            {
                Fill(g, area.BackColor, plot);
            }
            DrawAxis(g, chart.Font, fh, x, plot, 0);
            DrawAxis(g, chart.Font, fh, y, plot, 1);
            DrawAxis(g, chart.Font, fh, y2, plot, 2);
            GraphicsState state = g.Save();
            g.IntersectClip(RectangleF.Inflate(plot, Pad, Pad));
            foreach (Series s in series)
            {
                // Only the primary X axis is used, because a series' XAxisType is never read,
                // unlike the chart control, which can put a series on AxisX2.
                Scale sy = s.YAxisType == AxisType.Secondary ? y2 : y;
                DrawSeries(g, s, ColorOf(chart, chart.Series.IndexOf(s)), x, sy, plot);
            }
            g.Restore(state);
        }

        private static float Margin(Scale scale, float fh, float labels)
        {
            return !scale.Shown ? Pad : 2 * Pad + labels + (string.IsNullOrEmpty(scale.Axis.Title) ? 0 : fh);
        }

        // The scale of an axis, shown when enabled or, on Auto, used by a series. yType null: the X axis.
        private static Scale MakeScale(Graphics g, Font font, Axis axis, bool used, List<Series> series,
            AxisType? yType)
        {
            var sc = new Scale { Axis = axis };
            sc.Shown = axis.Enabled == AxisEnabled.True || (axis.Enabled == AxisEnabled.Auto && used);
            foreach (Series s in series)
            {
                for (int i = 0; i < s.Points.Count && (yType == null || s.YAxisType == yType); i++)
                {
                    double v = yType == null ? s.Points[i].XValue : YOf(s.Points[i]);
                    if (!double.IsNaN(v) && !double.IsInfinity(v))
                    {
                        sc.Min = Math.Min(sc.Min, v);
                        sc.Max = Math.Max(sc.Max, v);
                    }
                }
            }
            if (axis.IsStartedFromZero || sc.Min > sc.Max)
            {
                sc.Min = Math.Min(sc.Min, 0);
                sc.Max = Math.Max(sc.Max, 0);
            }
            sc.Min = double.IsNaN(axis.Minimum) ? sc.Min : axis.Minimum;
            sc.Max = double.IsNaN(axis.Maximum) ? sc.Max : axis.Maximum;
            if (!(sc.Max - sc.Min < double.PositiveInfinity))
            {
                sc.Min = 0;
                sc.Max = 1;
            }
            sc.Max = sc.Max > sc.Min ? sc.Max : sc.Min + 1;
            sc.Step = Interval(sc, axis.MajorGrid.Interval);
            if (sc.Step == 0)
            {
                double raw = (sc.Max - sc.Min) / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
                sc.Step = mag * (raw / mag < 1.5 ? 1 : raw / mag < 3 ? 2 : raw / mag < 7 ? 5 : 10);
            }
            sc.Majors = Steps(sc, sc.Step, axis.MajorGrid.IntervalOffset);
            foreach (double v in sc.Majors)
            {
                sc.LabelWidth = Math.Max(sc.LabelWidth, g.MeasureString(Label(axis, v), font).Width);
            }
            return sc;
        }

        // The interval if it makes at most 500 steps over the scale, else 0.
        private static double Interval(Scale sc, double interval)
        {
            return interval > 0 && (sc.Max - sc.Min) / interval <= 500 ? interval : 0;
        }

        // The multiples of interval, shifted by offset, within the scale.
        private static List<double> Steps(Scale sc, double interval, double offset)
        {
            var list = new List<double>();
            double first = Finite(offset) + Math.Ceiling((sc.Min - Finite(offset)) / interval - 1e-9) * interval;
            for (int i = 0; i <= 500 && first + i * interval <= sc.Max + interval * 1e-9; i++)
            {
                list.Add(Math.Abs(first + i * interval) < interval * 1e-9 ? 0 : first + i * interval);
            }
            return list;
        }

        private static string Label(Axis axis, double v)
        {
            string format = axis.LabelStyle.Format;
            return string.IsNullOrEmpty(format) ? Math.Round(v, 10).ToString("G6") : v.ToString(format);
        }

        // Pixel of a value: x on the X axis (side 0), else y; held near the plot.
        private static float Position(Scale sc, double v, RectangleF plot, int side)
        {
            double f = Math.Max(-10, Math.Min(10, (v - sc.Min) / (sc.Max - sc.Min)));
            return side == 0 ? (float)(plot.Left + f * plot.Width) : (float)(plot.Bottom - f * plot.Height);
        }

        // side: 0 the X axis at the bottom, 1 the Y axis at the left, 2 the Y2 axis at the right.
        private static void DrawAxis(Graphics g, Font font, float fh, Scale sc, RectangleF plot, int side)
        {
            if (!sc.Shown)
            {
                return;
            }
            Axis axis = sc.Axis;
            float edge = side == 0 ? plot.Bottom : side == 1 ? plot.Left : plot.Right, outward = side == 1 ? -1 : 1;
            float from = side == 0 ? plot.Top : plot.Left, to = side == 0 ? plot.Bottom : plot.Right;
            double minor = Interval(sc, axis.MinorGrid.Interval);
            Grid grid = minor > 0 ? axis.MinorGrid : axis.MajorGrid;
            List<double> minors = Steps(sc, minor > 0 ? minor : sc.Step / 5, grid.IntervalOffset);
            if (axis.MinorGrid.Enabled && minor > 0)
            {
                Lines(g, axis.MinorGrid.LineColor, sc, minors, plot, side, from, to);
            }
            if (axis.MajorGrid.Enabled)
            {
                Lines(g, axis.MajorGrid.LineColor, sc, sc.Majors, plot, side, from, to);
            }
            if (axis.MinorTickMark.Enabled)
            {
                Lines(g, axis.LineColor, sc, minors, plot, side, edge, edge + outward * Pad / 2);
            }
            if (axis.MajorTickMark.Enabled)
            {
                Lines(g, axis.LineColor, sc, sc.Majors, plot, side, edge, edge + outward * Pad);
            }
            using (var pen = new Pen(axis.LineColor))
            {
                if (side == 0)
                {
                    g.DrawLine(pen, plot.Left, edge, plot.Right, edge);
                }
                else
                {
                    g.DrawLine(pen, edge, plot.Top, edge, plot.Bottom);
                }
            }
            using (var format = new StringFormat())
            {
                format.LineAlignment = side == 0 ? StringAlignment.Near : StringAlignment.Center;
                format.Alignment = side == 1 ? StringAlignment.Far : side == 2 ? StringAlignment.Near : StringAlignment.Center;
                foreach (double v in sc.Majors)
                {
                    float p = Position(sc, v, plot, side);
                    float x = side == 0 ? p : edge + outward * Pad, y = side == 0 ? edge + Pad : p;
                    Text(g, Label(axis, v), font, axis.LabelStyle.ForeColor, x, y, format);
                }
                format.Alignment = format.LineAlignment = StringAlignment.Center;
                GraphicsState state = g.Save();
                float off = side == 0 ? Pad + fh * 1.5f : outward * (2 * Pad + sc.LabelWidth + fh / 2);
                float mid = side == 0 ? plot.Left + plot.Width / 2 : plot.Top + plot.Height / 2;
                g.TranslateTransform(side == 0 ? mid : edge + off, side == 0 ? edge + off : mid);
                g.RotateTransform(side == 1 ? -90 : side == 2 ? 90 : 0);
                Text(g, axis.Title, font, axis.TitleForeColor, 0, 0, format);
                g.Restore(state);
            }
        }

        // At each value a line from a to b across the axis: vertical on the X axis, else horizontal.
        private static void Lines(Graphics g, Color color, Scale sc, List<double> values, RectangleF plot, int side,
            float a, float b)
        {
            using (var pen = new Pen(color))
            {
                foreach (double v in values)
                {
                    float p = Position(sc, v, plot, side);
                    g.DrawLine(pen, side == 0 ? p : a, side == 0 ? a : p, side == 0 ? p : b, side == 0 ? b : p);
                }
            }
        }

        // Lines broken at NaN values (Point type: small squares), then a mark at each coloured point.
        private static void DrawSeries(Graphics g, Series s, Color color, Scale x, Scale y, RectangleF plot)
        {
            var line = new List<PointF>();
            var marks = new List<PointF>();
            var colors = new List<Color>();
            using (var pen = new Pen(color, Math.Max(1, s.BorderWidth)))
            {
                for (int i = 0; i <= s.Points.Count; i++)
                {
                    DataPoint p = i < s.Points.Count ? s.Points[i] : null;
                    if (p != null && !double.IsNaN(p.XValue) && !double.IsNaN(YOf(p)))
                    {
                        line.Add(new PointF(Position(x, p.XValue, plot, 0), Position(y, YOf(p), plot, 1)));
                        // Every chart type other than Point is drawn as one polyline through the
                        // first Y value of each point, unlike the chart control, which draws
                        // columns, bars, areas and the like in their own shapes.
                        if (s.ChartType == SeriesChartType.Point || !p.Color.IsEmpty)
                        {
                            marks.Add(line[line.Count - 1]);
                            colors.Add(p.Color.IsEmpty ? color : p.Color);
                        }
                    }
                    else
                    {
                        if (s.ChartType != SeriesChartType.Point && line.Count > 1)
                        {
                            g.DrawLines(pen, line.ToArray());
                        }
                        line.Clear();
                    }
                }
            }
            for (int i = 0; i < marks.Count; i++)
            {
                Fill(g, colors[i], new RectangleF(marks[i].X - 2.5f, marks[i].Y - 2.5f, 5, 5));
            }
        }
    }
}
