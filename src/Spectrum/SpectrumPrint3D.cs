using System;
using System.Drawing;

namespace Spectrum
{
    /// <summary>
    /// Spectrogram drawn one column at a time, with the envelope of the column.
    /// </summary>
    public class SpectrumPrint3D : SpectrumBase
    {
        private const int SHADES = 256;
        private readonly SolidBrush[] _brushes = new SolidBrush[SHADES];
        private Color _brushFore, _brushBack;
        private double[] _levels = new double[0];

        public int FPointCount { get; set; } = 256;
        public double ScaleFactor { get; set; } = 1;
        // Set by the program; the scale, MinimumFrequency to MaximumFrequency, does not depend on it.
        public int SampleRate { get; set; }
        // Level, from 0 to 1, that a point must reach to count in the envelope.
        public double Percentage { get; set; } = 0.5;
        // Height, from 0 to 1, of the highest point at or above Percentage in the last column.
        public double Envelope { get; set; }
        // Largest Envelope since it was last set to 0.
        public double PeakFrequency { get; set; }
        // Mean level of the last column, from 0 to 1.
        public double Detection { get; set; }

        // False when the provider has no new data since the last call.
        public bool CreateVoicePrint3D(Graphics g, RectangleF clipRect, int xPos, Color background, int lineThickness)
        {
            int count = Math.Max(FPointCount, 1);
            if (_levels.Length != count)
                _levels = new double[count];
            if (!GetLevels(_levels))
                return false;

            if (_brushes[0] == null || _brushFore != ForeColor || _brushBack != BackColor)
            {
                _brushFore = ForeColor;
                _brushBack = BackColor;
                for (int i = 0; i < SHADES; i++)
                {
                    if (_brushes[i] != null)
                        _brushes[i].Dispose();
                    _brushes[i] = new SolidBrush(Blend(i / (double)(SHADES - 1)));
                }
            }

            using (var brush = new SolidBrush(background))
                g.FillRectangle(brush, xPos, clipRect.Top, lineThickness, clipRect.Height);

            float pointHeight = clipRect.Height / count;
            double sum = 0;
            int highest = -1, runStart = 0, runShade = -1;
            for (int i = 0; i <= count; i++)
            {
                int shade = -1;
                if (i < count)
                {
                    double level = Math.Min(_levels[i] * ScaleFactor, 1);
                    sum += level;
                    if (level >= Percentage)
                        highest = i;
                    shade = (int)Math.Round(level * (SHADES - 1));
                }
                // Points of one shade in a row are drawn as one rectangle, from the bottom up;
                // those of the background's colour are left as filled.
                if (shade != runShade)
                {
                    if (runShade >= 0 && _brushes[runShade].Color.ToArgb() != background.ToArgb())
                        g.FillRectangle(_brushes[runShade], xPos, clipRect.Bottom - i * pointHeight, lineThickness, (i - runStart) * pointHeight);
                    runStart = i;
                    runShade = shade;
                }
            }

            Envelope = highest < 0 ? 0 : (count > 1 ? highest / (double)(count - 1) : 1);
            PeakFrequency = Math.Max(PeakFrequency, Envelope);
            Detection = sum / count;
            return true;
        }

        private Color Blend(double level)
        {
            Func<int, int, int> mix = (back, fore) => (int)Math.Round(back + (fore - back) * level);
            return Color.FromArgb(mix(BackColor.A, ForeColor.A), mix(BackColor.R, ForeColor.R),
                mix(BackColor.G, ForeColor.G), mix(BackColor.B, ForeColor.B));
        }
    }
}
