// Stand-in for the CSCore audio library's API: a pass-through sample stream that reports each
// frame, and a wave source fed by a capture device.
using System;
using System.Collections.Generic;
using CSCore.SoundIn;

namespace CSCore.Streams
{
    public class SingleBlockReadEventArgs : EventArgs
    {
        public float Left { get; internal set; }
        public float Right { get; internal set; }
    }

    /// <summary>Passes samples on, raising SingleBlockRead for each frame on the reading thread.</summary>
    public class SingleBlockNotificationStream : ISampleSource
    {
        private readonly ISampleSource _source;

        public SingleBlockNotificationStream(ISampleSource source)
        {
            _source = source;
        }

        public event EventHandler<SingleBlockReadEventArgs> SingleBlockRead;

        public WaveFormat WaveFormat { get { return _source.WaveFormat; } }
        public long Position { get { return _source.Position; } set { _source.Position = value; } }
        public long Length { get { return _source.Length; } }

        public int Read(float[] buffer, int offset, int count)
        {
            int read = _source.Read(buffer, offset, count);
            int channels = WaveFormat.Channels;
            var handler = SingleBlockRead;
            if (handler != null)
            {
                for (int i = 0; i + channels <= read; i += channels)
                {
                    float left = buffer[offset + i];
                    handler(this, new SingleBlockReadEventArgs { Left = left, Right = channels > 1 ? buffer[offset + i + 1] : left });
                }
            }
            return read;
        }

        public void Dispose()
        {
            _source.Dispose();
        }
    }

    /// <summary>Keeps what the capture delivers until read; Read returns 0 when nothing is buffered.</summary>
    public class SoundInSource : IWaveSource
    {
        private readonly ISoundIn _soundIn;
        private readonly List<byte> _buffer = new List<byte>();
        private long _position;

        public SoundInSource(ISoundIn soundIn)
        {
            _soundIn = soundIn;
            _soundIn.DataAvailable += OnDataAvailable;
        }

        public WaveFormat WaveFormat { get { return _soundIn.WaveFormat; } }
        public long Length { get { return 0; } }

        /// <summary>The count of bytes read so far; a live source cannot seek.</summary>
        public long Position
        {
            get { return _position; }
            set { throw new NotSupportedException(); }
        }

        private void OnDataAvailable(object sender, DataAvailableEventArgs e)
        {
            lock (_buffer)
            {
                _buffer.AddRange(new ArraySegment<byte>(e.Data, e.Offset, e.ByteCount));
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (_buffer)
            {
                int n = Math.Min(count, _buffer.Count) / WaveFormat.BlockAlign * WaveFormat.BlockAlign;
                _buffer.CopyTo(0, buffer, offset, n);
                _buffer.RemoveRange(0, n);
                _position += n;
                return n;
            }
        }

        public void Dispose()
        {
            _soundIn.DataAvailable -= OnDataAvailable;
        }
    }
}
