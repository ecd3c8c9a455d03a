// Stand-in for the CSCore audio library's API: the source types and the conversions the project
// chains. Each stage counts Position and Length in its own units (bytes for wave sources, samples
// for sample sources) and forwards them, scaled, so a seek on the last stage seeks the file.
using System;

namespace CSCore
{
    public interface IWaveSource : IDisposable
    {
        WaveFormat WaveFormat { get; }
        long Position { get; set; }
        long Length { get; }
        int Read(byte[] buffer, int offset, int count);
    }

    public interface ISampleSource : IDisposable
    {
        WaveFormat WaveFormat { get; }
        long Position { get; set; }
        long Length { get; }
        int Read(float[] buffer, int offset, int count);
    }

    public interface IWriteable
    {
        void Write(byte[] buffer, int offset, int count);
    }

    public class WaveFormat
    {
        public WaveFormat(int sampleRate, int bitsPerSample, int channels, bool isFloat = false)
        {
            SampleRate = sampleRate;
            BitsPerSample = bitsPerSample;
            Channels = channels;
            IsFloat = isFloat;
        }

        public int SampleRate { get; private set; }
        public int BitsPerSample { get; private set; }
        public int Channels { get; private set; }
        public bool IsFloat { get; private set; }
        public int BlockAlign { get { return Channels * BitsPerSample / 8; } }
        public int BytesPerSecond { get { return SampleRate * BlockAlign; } }
    }

    public static class SourceExtensions
    {
        public static ISampleSource ToSampleSource(this IWaveSource source)
        {
            return new WaveToSampleSource(source);
        }

        public static ISampleSource ToMono(this ISampleSource source)
        {
            return source.WaveFormat.Channels == 1 ? source : new MonoSource(source);
        }

        public static IWaveSource ToWaveSource(this ISampleSource source, int bits)
        {
            // Any bit depth other than 16 throws in this stub, whereas CSCore's ToWaveSource also
            // converts to 8, 24 and 32 bits.
            if (bits != 16)
                throw new NotSupportedException("Only 16-bit output is available.");
            return new SampleToPcm16Source(source);
        }
    }

    /// <summary>8, 16, 24 or 32-bit PCM, or 32-bit float, to floats of -1..1.</summary>
    internal class WaveToSampleSource : ISampleSource
    {
        private readonly IWaveSource _source;
        private readonly int _bytes;
        private byte[] _buffer = new byte[0];

        public WaveToSampleSource(IWaveSource source)
        {
            _source = source;
            _bytes = source.WaveFormat.BitsPerSample / 8;
            WaveFormat = new WaveFormat(source.WaveFormat.SampleRate, 32, source.WaveFormat.Channels, true);
        }

        public WaveFormat WaveFormat { get; private set; }
        public long Position { get { return _source.Position / _bytes; } set { _source.Position = value * _bytes; } }
        public long Length { get { return _source.Length / _bytes; } }

        public int Read(float[] buffer, int offset, int count)
        {
            if (_buffer.Length < count * _bytes)
                _buffer = new byte[count * _bytes];
            int read = _source.Read(_buffer, 0, count * _bytes) / _bytes;
            bool isFloat = _source.WaveFormat.IsFloat;
            for (int i = 0; i < read; i++)
            {
                int p = i * _bytes;
                switch (_bytes)
                {
                    case 1: buffer[offset + i] = (_buffer[p] - 128) / 128f; break;
                    case 2: buffer[offset + i] = BitConverter.ToInt16(_buffer, p) / 32768f; break;
                    case 3: buffer[offset + i] = ((_buffer[p] << 8 | _buffer[p + 1] << 16 | _buffer[p + 2] << 24) >> 8) / 8388608f; break;
                    default: buffer[offset + i] = isFloat ? BitConverter.ToSingle(_buffer, p) : BitConverter.ToInt32(_buffer, p) / 2147483648f; break;
                }
            }
            return read;
        }

        public void Dispose()
        {
            _source.Dispose();
        }
    }

    internal class MonoSource : ISampleSource
    {
        private readonly ISampleSource _source;
        private readonly int _channels;
        private float[] _buffer = new float[0];

        public MonoSource(ISampleSource source)
        {
            _source = source;
            _channels = source.WaveFormat.Channels;
            WaveFormat = new WaveFormat(source.WaveFormat.SampleRate, 32, 1, true);
        }

        public WaveFormat WaveFormat { get; private set; }
        public long Position { get { return _source.Position / _channels; } set { _source.Position = value * _channels; } }
        public long Length { get { return _source.Length / _channels; } }

        public int Read(float[] buffer, int offset, int count)
        {
            if (_buffer.Length < count * _channels)
                _buffer = new float[count * _channels];
            int frames = _source.Read(_buffer, 0, count * _channels) / _channels;
            for (int i = 0; i < frames; i++)
            {
                float sum = 0;
                for (int c = 0; c < _channels; c++)
                    sum += _buffer[i * _channels + c];
                buffer[offset + i] = sum / _channels;
            }
            return frames;
        }

        public void Dispose()
        {
            _source.Dispose();
        }
    }

    internal class SampleToPcm16Source : IWaveSource
    {
        private readonly ISampleSource _source;
        private float[] _buffer = new float[0];

        public SampleToPcm16Source(ISampleSource source)
        {
            _source = source;
            WaveFormat = new WaveFormat(source.WaveFormat.SampleRate, 16, source.WaveFormat.Channels);
        }

        public WaveFormat WaveFormat { get; private set; }
        public long Position { get { return _source.Position * 2; } set { _source.Position = value / 2; } }
        public long Length { get { return _source.Length * 2; } }

        public int Read(byte[] buffer, int offset, int count)
        {
            int samples = count / 2;
            if (_buffer.Length < samples)
                _buffer = new float[samples];
            int read = _source.Read(_buffer, 0, samples);
            for (int i = 0; i < read; i++)
                Put(buffer, offset + 2 * i, _buffer[i]);
            return read * 2;
        }

        /// <summary>Writes a float of -1..1 as a 16-bit sample, clipped at full scale.</summary>
        internal static void Put(byte[] buffer, int index, float value)
        {
            short s = (short)Math.Round(Math.Max(-1f, Math.Min(1f, value)) * 32767f);
            buffer[index] = (byte)s;
            buffer[index + 1] = (byte)(s >> 8);
        }

        public void Dispose()
        {
            _source.Dispose();
        }
    }

    public class TimeConverterFactory
    {
        public static readonly TimeConverterFactory Instance = new TimeConverterFactory();

        public TimeConverter GetTimeConverterForSource<T>(T source) where T : IWaveSource
        {
            return new TimeConverter();
        }
    }

    /// <summary>Turns a wave source's position in bytes into time.</summary>
    public class TimeConverter
    {
        public TimeSpan ToTimeSpan(WaveFormat waveFormat, long bytes)
        {
            return TimeSpan.FromSeconds((double)bytes / waveFormat.BytesPerSecond);
        }
    }
}
