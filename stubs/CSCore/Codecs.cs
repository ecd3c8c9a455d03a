// Stand-in for the CSCore audio library's API: opens audio files by extension and hands the
// decoding on to served packages (NAudio.Core for WAV, NLayer for MP3, NVorbis for OGG).
using System;
using System.IO;
using NAudio.Wave;
using NLayer;
using NVorbis;

namespace CSCore.Codecs
{
    public class CodecFactory
    {
        public static readonly CodecFactory Instance = new CodecFactory();

        public static string SupportedFilesFilterEn
        {
            // A fixed filter of three formats here, where CSCore builds this string from the
            // codecs registered with it, which cover more formats than these.
            get { return "Supported Files|*.wav;*.mp3;*.ogg|WAV Files|*.wav|MP3 Files|*.mp3|OGG Files|*.ogg|All Files|*.*"; }
        }

        /// <summary>MP3 and OGG are decoded to 32-bit float; MpegFile counts its position in those bytes.</summary>
        public IWaveSource GetCodec(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".wav":
                    var wav = new WaveFileReader(file);
                    var f = wav.WaveFormat;
                    return new Decoder(wav, new WaveFormat(f.SampleRate, f.BitsPerSample, f.Channels, f.Encoding == WaveFormatEncoding.IeeeFloat),
                        () => wav.Length, () => wav.Position, p => wav.Position = p, wav.Read);
                case ".mp3":
                    var mp3 = new MpegFile(file);
                    return new Decoder(mp3, new WaveFormat(mp3.SampleRate, 32, mp3.Channels, true),
                        () => mp3.Length, () => mp3.Position, p => mp3.Position = p, mp3.ReadSamples);
                case ".ogg":
                    var ogg = new VorbisReader(file);
                    var floats = new float[0];
                    int frame = 4 * ogg.Channels;
                    return new Decoder(ogg, new WaveFormat(ogg.SampleRate, 32, ogg.Channels, true),
                        () => ogg.TotalSamples * frame, () => ogg.SamplePosition * frame, p => ogg.SamplePosition = p / frame,
                        (buffer, offset, count) =>
                        {
                            if (floats.Length < count / 4)
                                floats = new float[count / 4];
                            int read = ogg.ReadSamples(floats, 0, count / 4);
                            Buffer.BlockCopy(floats, 0, buffer, offset, read * 4);
                            return read * 4;
                        });
                default:
                    throw new NotSupportedException("No decoder for " + file);
            }
        }
    }

    /// <summary>Reads whole frames; a call from another thread waits for a read in progress.</summary>
    internal class Decoder : IWaveSource
    {
        private readonly object _lock = new object();
        private readonly IDisposable _reader;
        private readonly Func<long> _length;
        private readonly Func<long> _position;
        private readonly Action<long> _seek;
        private readonly Func<byte[], int, int, int> _read;

        public Decoder(IDisposable reader, WaveFormat waveFormat, Func<long> length, Func<long> position, Action<long> seek, Func<byte[], int, int, int> read)
        {
            _reader = reader;
            WaveFormat = waveFormat;
            _length = length;
            _position = position;
            _seek = seek;
            _read = read;
        }

        public WaveFormat WaveFormat { get; private set; }
        public long Length { get { lock (_lock) return _length(); } }

        public long Position
        {
            get { lock (_lock) return _position(); }
            set { lock (_lock) _seek(Math.Max(0, Math.Min(value, Length)) / WaveFormat.BlockAlign * WaveFormat.BlockAlign); }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (_lock) return _read(buffer, offset, count / WaveFormat.BlockAlign * WaveFormat.BlockAlign);
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}

namespace CSCore.Codecs.WAV
{
    /// <summary>Writes a WAV file through NAudio's writer. Writes after Dispose are dropped.</summary>
    public class WaveWriter : IWriteable, IDisposable
    {
        private readonly object _lock = new object();
        private WaveFileWriter _writer;

        public WaveWriter(string file, WaveFormat waveFormat)
        {
            // A format not flagged as float is written as PCM at its bit depth and channel count,
            // so any other encoding is not kept, while CSCore's writer stores the format it is
            // given.
            _writer = new WaveFileWriter(file, waveFormat.IsFloat
                ? NAudio.Wave.WaveFormat.CreateIeeeFloatWaveFormat(waveFormat.SampleRate, waveFormat.Channels)
                : new NAudio.Wave.WaveFormat(waveFormat.SampleRate, waveFormat.BitsPerSample, waveFormat.Channels));
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            lock (_lock)
            {
                if (_writer != null)
                    _writer.Write(buffer, offset, count);
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_writer != null)
                    _writer.Dispose();
                _writer = null;
            }
        }
    }
}
