/*
 * Buffers stereo sample pairs and renders them as two overlaid waveform lines. Producers call
 * AddSamples, and each Draw call drains both buffers under the shared lock. Each channel is
 * reduced to about width/2 signed peak values, which are then plotted at two pixels apart around a
 * horizontal midline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Spectrum
{
    [System.CLSCompliant(false)]
    public class SpectrumDisplay
    {
        private Color _foreColorL;
        private Color _foreColorR;
        private Color _backColor;
        /// <summary>
        /// Filled by AddSamples and emptied on every draw, so each sample is plotted only once.
        /// </summary>
        public readonly List<float> _left = new List<float>();
        private readonly List<float> _right = new List<float>();
        private readonly object _lockObj = new object();

        public SpectrumDisplay
            (PictureBox pictureBox, Color lCol, Color rCol, Color bCol)
        {
            _foreColorL = lCol;
            _foreColorR = rCol;
            _backColor = bCol;
            pictureBox.BackColor = _backColor;
        }

        public void AddSamples(float left, float right)
        {
            lock (_lockObj)
            {
                _left.Add(left);
                _right.Add(right);
            }
        }

        /// <summary>
        /// Returns a new Bitmap that the caller must dispose.
        /// </summary>
        public Image Draw(int width, int height)
        {
            Bitmap img = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(img))
            {
                Draw(graphics, width, height);
            }
            return img;
        }

        public void Draw(Graphics graphics, int width, int height)
        {
            // ToArray forces the lazy iterator to run, and only then is the buffer copied and
            // cleared under the lock.
            var samplesLeft = GetSamplesToDraw(_left, width / 2).ToArray();
            var samplesRight = GetSamplesToDraw(_right, width / 2).ToArray();

            var lineLeft = new Pen(_foreColorL, 1);
            var pointsLeft = GetPoints(samplesLeft, 2, width, height).ToArray();
            graphics.DrawLines(lineLeft, pointsLeft);
            lineLeft.Dispose();

            // The right channel is drawn second, thinner and partly transparent (alpha 150), so
            // the left line stays visible beneath it.
            var lineRight = new Pen(
                Color.FromArgb(150, _foreColorR), 0.5f
            );
            var pointsRight = GetPoints(samplesRight, 2, width, height).ToArray();
            graphics.DrawLines(lineRight, pointsRight);
            lineRight.Dispose();
        }

        public IEnumerable<Point> GetPoints
            (float[] samples, int pixelsPerSample, int width, int height)
        {
            // For example, with height 100 and two pixels per sample, mid is 50 and a sample of
            // 0.5 maps to y = 75.
            int mid = height / pixelsPerSample;

            // proper line needs at least two points
            if (samples.Length < 2)
            {
                // Gives DrawLines a flat two-point line across the full width.
                yield return new Point(0, mid);
                yield return new Point(width, mid);
                yield break;
            }

            // convert each sample into a point
            for (int i = 0; i < samples.Length; i++)
            {
                var position = new Point(i * pixelsPerSample,
                                         mid + (int)(samples[i] * mid));
                yield return position;
            }
        }

        public IEnumerable<float> GetSamplesToDraw
            (List<float> inputSamples, int numberOfSamplesRequested)
        {
            // consume all samples we were given
            float[] samples;
            lock (_lockObj)
            {
                samples = inputSamples.ToArray();
                inputSamples.Clear();
            }

            // group samples into segments and find their peak values
            int samplesPerGroup = samples.Length / numberOfSamplesRequested;
            int group = 0;
            float groupMaxValue = 0;

            for (int i = 0; i < samples.Length; i++)
            {
                // The first group holds only sample 0; later groups span samplesPerGroup samples
                // each.
                if (i > (group * samplesPerGroup))
                {
                    yield return groupMaxValue;
                    groupMaxValue = 0;
                    group += 1;
                }

                // Keeps the value with the largest magnitude but preserves its sign, so negative
                // peaks plot below the midline.
                if (Math.Abs(groupMaxValue) < Math.Abs(samples[i]))
                {
                    groupMaxValue = samples[i];
                }
            }
        }
    }
}
