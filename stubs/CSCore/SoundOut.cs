// Stand-in for the CSCore audio library's API: a playback device. There is no sound card here,
// so a background thread pulls the source at its real byte rate and drops the audio.
using System;
using System.Diagnostics;
using System.Threading;

namespace CSCore.SoundOut
{
    public enum PlaybackState
    {
        Stopped,
        Playing,
        Paused
    }

    public interface ISoundOut : IDisposable
    {
        float Volume { get; set; }
        PlaybackState PlaybackState { get; }
        void Initialize(IWaveSource source);
        void Play();
        void Pause();
        void Resume();
        void Stop();
    }

    /// <summary>Reads the source on its own thread; at the source's end the state turns to Stopped.</summary>
    public class WasapiOut : ISoundOut
    {
        private readonly object _lock = new object();
        private IWaveSource _source;
        private Thread _thread;
        private volatile PlaybackState _state = PlaybackState.Stopped;

        public WasapiOut()
        {
            Volume = 1f;
        }

        /// <summary>
        /// Volume is only stored in this stub and never scales what Run reads, whereas CSCore's
        /// WasapiOut applies it to the playback volume.
        /// </summary>
        public float Volume { get; set; }
        public PlaybackState PlaybackState { get { return _state; } }

        public void Initialize(IWaveSource source)
        {
            _source = source;
        }

        /// <summary>Starts from the source's current position, or resumes when paused.</summary>
        public void Play()
        {
            lock (_lock)
            {
                bool start = _state == PlaybackState.Stopped;
                _state = PlaybackState.Playing;
                if (start)
                {
                    _thread = new Thread(Run) { IsBackground = true };
                    _thread.Start();
                }
            }
        }

        public void Pause()
        {
            Change(PlaybackState.Playing, PlaybackState.Paused);
        }

        public void Resume()
        {
            Change(PlaybackState.Paused, PlaybackState.Playing);
        }

        public void Stop()
        {
            lock (_lock)
                _state = PlaybackState.Stopped;
            if (_thread != null && _thread != Thread.CurrentThread)
                _thread.Join();
            _thread = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private void Run()
        {
            var source = _source;
            int align = source.WaveFormat.BlockAlign;
            var buffer = new byte[(source.WaveFormat.BytesPerSecond / 10 / align + 1) * align];
            var clock = Stopwatch.StartNew();
            TimeSpan last = TimeSpan.Zero;
            double due = 0;
            while (_state != PlaybackState.Stopped)
            {
                Thread.Sleep(10);
                TimeSpan now = clock.Elapsed;
                if (_state == PlaybackState.Playing)
                    due += (now - last).TotalSeconds * source.WaveFormat.BytesPerSecond;
                last = now;
                int count = (int)Math.Min(due, buffer.Length) / align * align;
                if (count == 0)
                    continue;
                due -= count;
                if (source.Read(buffer, 0, count) == 0)
                {
                    lock (_lock)
                        _state = PlaybackState.Stopped;
                    break;
                }
            }
        }

        private void Change(PlaybackState from, PlaybackState to)
        {
            lock (_lock)
            {
                if (_state == from)
                    _state = to;
            }
        }
    }
}
