/*
 * Keeps a ring buffer of mono samples and turns it on request into spectrum magnitudes. Add mixes
 * each incoming frame to mono and records whether any channel reached full scale. GetFFTData
 * windows the buffer from oldest to newest sample and runs an in-place radix-2 FFT using the
 * window, twiddle and bit-reversal tables built once in the constructor. A single lock guards all
 * shared state, so samples can be added on one thread while the spectrum is read on another.
 */
using System;
using CSCore.DSP;

namespace Spectrum
{
    /// <summary>
    /// Keeps the last FftSize samples, mixed to mono, and gives the magnitudes of their windowed
    /// spectrum.
    /// </summary>
    public class FFTProvider
    {
        private readonly int _channels;
        private readonly FftSize _fftSize;
        private readonly float[] _samples;
        private readonly double[] _window, _re, _im, _cos, _sin;
        private readonly int[] _reversed;
        /// <summary>
        /// Worked case: for n = 1024 the Hann window sums to 512, so _scale is 1/256.
        /// </summary>
        private readonly double _scale;
        private readonly object _lockObj = new object();
        private int _position;
        /// <summary>
        /// Counts the samples since the last loud one and stops at n; starting at n means there is
        /// no overload until a loud sample arrives.
        /// </summary>
        private int _sinceOverload;

        public FFTProvider(int channels, FftSize fftSize)
        {
            if (channels <= 0)
                throw new ArgumentOutOfRangeException("channels");

            _channels = channels;
            _fftSize = fftSize;
            // The butterfly loops and the bit-reversal table both need n to be a power of two.
            int n = (int)fftSize;
            _samples = new float[n];
            _window = new double[n];
            _re = new double[n];
            _im = new double[n];
            _cos = new double[n / 2];
            _sin = new double[n / 2];
            _reversed = new int[n];
            _sinceOverload = n;

            // Hann window. A sine of amplitude A gives A/2 times the window's sum in its bin, so
            // scaling by 2/sum brings a full-scale sine to 1.
            double sum = 0;
            for (int i = 0; i < n; i++)
            {
                _window[i] = 0.5 * (1 - Math.Cos(2 * Math.PI * i / n));
                sum += _window[i];
            }
            _scale = 2.0 / sum;

            // Twiddle factors cos and -sin of 2πk/n; the butterflies only use k*step below n/2, so
            // half of a table is enough.
            for (int i = 0; i < n / 2; i++)
            {
                _cos[i] = Math.Cos(2 * Math.PI * i / n);
                _sin[i] = -Math.Sin(2 * Math.PI * i / n);
            }

            // Reverses log2(n) bits: for n = 8, i = 6 (110) sets bits b = 2 and b = 4, giving 2 |
            // 1 = 3 (011).
            for (int i = 0; i < n; i++)
                for (int b = 1; b < n; b <<= 1)
                    if ((i & b) != 0)
                        _reversed[i] |= n / 2 / b;
        }

        public FftSize FftSize
        {
            get { return _fftSize; }
        }

        // True while the window holds a sample of magnitude 1 or more.
        public bool Overload
        {
            get { lock (_lockObj) return _sinceOverload < _samples.Length; }
        }

        // Samples are interleaved by channels; each frame is mixed to mono.
        public virtual void Add(float[] samples, int count)
        {
            lock (_lockObj)
            {
                // A trailing partial frame is dropped: with 2 channels and count 5, frames start
                // at 0 and 2, and sample 4 is skipped.
                for (int i = 0; i + _channels <= count; i += _channels)
                {
                    float sum = 0;
                    bool loud = false;
                    for (int c = 0; c < _channels; c++)
                    {
                        sum += samples[i + c];
                        loud |= Math.Abs(samples[i + c]) >= 1;
                    }
                    Put(sum / _channels, loud);
                }
            }
        }

        public virtual void Add(float left, float right)
        {
            lock (_lockObj)
            {
                Put((left + right) / 2, Math.Abs(left) >= 1 || Math.Abs(right) >= 1);
            }
        }

        private void Put(float sample, bool loud)
        {
            _samples[_position] = sample;
            // After each write _position points at the oldest sample, which is where GetFFTData
            // begins reading.
            _position = (_position + 1) % _samples.Length;
            if (loud)
                _sinceOverload = 0;
            else if (_sinceOverload < _samples.Length)
                _sinceOverload++;
        }

        public bool GetFFTData(float[] result)
        {
            lock (_lockObj)
            {
                int n = _samples.Length;
                // Oldest sample first, each in its bit-reversed place for the in-place FFT.
                for (int i = 0; i < n; i++)
                {
                    // The window is indexed by time order i, not by the reversed slot, so the
                    // oldest sample gets the window's start.
                    _re[_reversed[i]] = _samples[(_position + i) % n] * _window[i];
                    _im[_reversed[i]] = 0;
                }

                for (int len = 2; len <= n; len <<= 1)
                {
                    int half = len / 2;
                    // Stride into the twiddle tables: when len = 2 it is n/2 and only k = 0 is
                    // used; when len = n it is 1.
                    int step = n / len;
                    for (int start = 0; start < n; start += len)
                    {
                        for (int k = 0; k < half; k++)
                        {
                            int a = start + k;
                            int b = a + half;
                            double wr = _cos[k * step];
                            double wi = _sin[k * step];
                            double tr = _re[b] * wr - _im[b] * wi;
                            double ti = _re[b] * wi + _im[b] * wr;
                            _re[b] = _re[a] - tr;
                            _im[b] = _im[a] - ti;
                            _re[a] += tr;
                            _im[a] += ti;
                        }
                    }
                }

                // Only the lower n/2 bins are written, because a real input gives a mirrored upper
                // half; a longer result keeps its extra entries unchanged, and a shorter one is
                // cut off.
                int bins = Math.Min(n / 2, result.Length);
                for (int i = 0; i < bins; i++)
                    result[i] = (float)(Math.Sqrt(_re[i] * _re[i] + _im[i] * _im[i]) * _scale);
            }
            // Always returns true once the spectrum has been computed.
            return true;
        }
    }
}
