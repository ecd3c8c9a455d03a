using System;
using System.Drawing;
using CSCore.DSP;

namespace Spectrum
{
    /// <summary>
    /// What the spectrum displays share: the provider, colours, frequency and level ranges, and
    /// the mapping of frequency points to levels from 0 to 1.
    /// </summary>
    public abstract class SpectrumBase
    {
        private FftSize _fftSize = FftSize.Fft4096;
        private float[] _fftBuffer = new float[(int)FftSize.Fft4096];

        public ISpectrumProvider SpectrumProvider { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public int MaximumFrequency { get; set; } = 20000;
        public int MinimumFrequency { get; set; } = 20;
        public int MaximumLevel { get; set; } = 0;
        public int MinimumLevel { get; set; } = -90;
        public bool IsLogScale { get; set; }
        public ScalingStrategy ScalingStrategy { get; set; } = ScalingStrategy.Decibel;
        public bool UseAverage { get; set; }

        public FftSize FFTSize
        {
            get { return _fftSize; }
            set
            {
                _fftSize = value;
                _fftBuffer = new float[(int)value];
            }
        }

        // Fills levels with one value from 0 to 1 for each point, point 0 at MinimumFrequency and
        // the last at MaximumFrequency; points above half the sample rate have no bin and get 0.
        // False when the provider has no new data for this display.
        protected bool GetLevels(double[] levels)
        {
            if (!SpectrumProvider.GetFftData(_fftBuffer, this))
                return false;

            int count = levels.Length;
            double step = count > 1 ? 1.0 / (count - 1) : 0;
            int low = Band(-0.5 * step);
            for (int i = 0; i < count; i++)
            {
                // The point spans the bins from its lower edge to the next point's lower edge.
                int next = Band((i + 0.5) * step);
                int high = Math.Min(Math.Max(low, next - 1), (int)_fftSize / 2 - 1);
                double value = 0;
                for (int bin = low; bin <= high; bin++)
                {
                    if (UseAverage)
                        value += _fftBuffer[bin];
                    else
                        value = Math.Max(value, _fftBuffer[bin]);
                }
                if (UseAverage && high >= low)
                    value /= high - low + 1;
                levels[i] = Scale(value);
                low = next;
            }
            return true;
        }

        // Bin of the frequency at the given fraction of the range, linear or log spaced.
        private int Band(double fraction)
        {
            double min = MinimumFrequency;
            double max = MaximumFrequency;
            double frequency;
            if (IsLogScale)
            {
                min = Math.Max(min, 1);
                frequency = min * Math.Pow(Math.Max(max, 1) / min, fraction);
            }
            else
                frequency = min + (max - min) * fraction;
            return Math.Max(0, SpectrumProvider.GetFftBandIndex((float)frequency));
        }

        private double Scale(double magnitude)
        {
            double level;
            switch (ScalingStrategy)
            {
                case ScalingStrategy.Decibel:
                    double db = 20 * Math.Log10(magnitude);
                    level = (db - MinimumLevel) / (MaximumLevel - MinimumLevel);
                    break;
                case ScalingStrategy.Sqrt:
                    level = Math.Sqrt(magnitude);
                    break;
                default:
                    level = magnitude;
                    break;
            }
            // NaN (no level range) and -Infinity (silence) end at 0.
            return level > 1 ? 1 : (level > 0 ? level : 0);
        }
    }
}
