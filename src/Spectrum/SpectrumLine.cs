/*
 * Draws the spectrum as vertical bars, with one bar for each level returned by GetLevels. Each
 * level is multiplied by the bitmap height, so 1.0 fills the full height. The bars are filled with
 * a vertical gradient on a cleared background, and the new Bitmap belongs to the caller, who must
 * dispose it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Spectrum
{
    /// <summary>
    /// Spectrum drawn as bars.
    /// </summary>
    public class SpectrumLine : SpectrumBase
    {
        public int BarCount { get; set; } = 50;
        public int BarSpacing { get; set; } = 2;

        // Null when the provider has no new data since the last call.
        public Bitmap CreateSpectrumLine(Size size, Color color1, Color color2, Color background, bool highQuality)
        {
            if (size.Width <= 0 || size.Height <= 0)
                return null;

            // At least one bar, so a BarCount of zero or less still draws a single bar and avoids
            // dividing by zero.
            var levels = new double[Math.Max(BarCount, 1)];
            if (!GetLevels(levels))
                return null;

            var bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (var brush = new LinearGradientBrush(new Rectangle(0, 0, size.Width, size.Height), color2, color1, LinearGradientMode.Vertical))
            {
                if (highQuality)
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                }
                graphics.Clear(background);

                // The gradient runs from color1 at the bottom to color2 at the top.
                float barWidth = Math.Max((size.Width - BarSpacing * (levels.Length - 1)) / (float)levels.Length, 1);
                for (int i = 0; i < levels.Length; i++)
                {
                    float height = (float)(levels[i] * size.Height);
                    // Bars grow up from the bottom edge; a level above 1 runs past the top, and a
                    // negative one gives a negative height.
                    graphics.FillRectangle(brush, i * (barWidth + BarSpacing), size.Height - height, barWidth, height);
                }
            }
            return bitmap;
        }
    }
}
