/*
 * Wraps the CSCore FFT provider so that each caller context gets one FFT result per addition of
 * samples: GetFftData refuses a context already served, and adding samples resets the served list.
 */
using System;
using System.Collections.Generic;
using CSCore.DSP;

namespace Spectrum
{
    public class SpectrumProvider : FFTProvider, ISpectrumProvider
    {
        private readonly List<Object> _contexts = new List<Object>();
        private readonly Int32 _sampleRate;

        public SpectrumProvider(Int32 channels, Int32 sampleRate, FftSize fftSize)
            : base(channels, fftSize)
        {
            if (sampleRate <= 0)
                throw new ArgumentOutOfRangeException("sampleRate");

            this._sampleRate = sampleRate;
        }

        public Int32 GetFftBandIndex(Single frequency)
        {
            Int32 fftSize = (Int32)FftSize;
            Double f = this._sampleRate / 2.0;
            // Maps a frequency to an FFT bin: at 44100 Hz with 4096 points, 11025 Hz gives (11025
            // / 22050) × 2048 = 1024.
            return (Int32)((frequency / f) * (fftSize / 2));
        }

        public Boolean GetFftData(Single[] fftResultBuffer, Object context)
        {
            if (this._contexts.Contains(context))
                return (false);

            this._contexts.Add(context);
            GetFFTData(fftResultBuffer);
            return (true);
        }

        public override void Add(Single[] samples, Int32 count)
        {
            base.Add(samples, count);
            // An empty batch keeps the served contexts, so callers aren't given the same result
            // twice.
            if (count > 0)
                this._contexts.Clear();
        }

        public override void Add(Single left, Single right)
        {
            base.Add(left, right);
            this._contexts.Clear();
        }
    }
}
