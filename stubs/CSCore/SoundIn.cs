// Stand-in for the CSCore audio library's API: capture devices. There is no sound card here, so
// while started a thread delivers every 10 ms or so 16-bit PCM looped from the WAV file named by
// the variable CSCORE_STUB_CAPTURE (silence when unset), scaled by the device's master volume.
using System;
using System.Diagnostics;
using System.Threading;
using CSCore.CoreAudioAPI;
using NAudio.Wave;

namespace CSCore.SoundIn
{
    public class DataAvailableEventArgs : EventArgs
    {
        public byte[] Data { get; internal set; }
        public int Offset { get; internal set; }
        public int ByteCount { get; internal set; }
    }

    public interface ISoundIn : IDisposable
    {
        WaveFormat WaveFormat { get; }
        event EventHandler<DataAvailableEventArgs> DataAvailable;
        void Initialize();
        void Start();
        void Stop();
    }

    /// <summary>DataAvailable is raised on the capture's own background thread.</summary>
    public class WasapiCapture : ISoundIn
    {
        private float[] _samples;
        private long _next;
        private Thread _thread;
        private volatile bool _running;

        public WasapiCapture()
        {
            Device = MMDevice.CaptureDevice;
        }

        public MMDevice Device { get; set; }
        public WaveFormat WaveFormat { get; private set; }
        public event EventHandler<DataAvailableEventArgs> DataAvailable;

        public void Initialize()
        {
            string file = Environment.GetEnvironmentVariable("CSCORE_STUB_CAPTURE");
            _samples = null;
            // The format here comes from the file, or is fixed at 48 kHz stereo when no file is
            // named, and is always 16-bit PCM, where CSCore's capture takes it from the device it
            // opens.
            WaveFormat = new WaveFormat(48000, 16, 2);
            if (string.IsNullOrEmpty(file))
                return;
            using (var reader = new WaveFileReader(file))
            {
                WaveFormat = new WaveFormat(reader.WaveFormat.SampleRate, 16, reader.WaveFormat.Channels);
                var samples = new float[reader.SampleCount * reader.WaveFormat.Channels];
                int read = reader.ToSampleProvider().Read(samples, 0, samples.Length);
                _samples = read > 0 ? samples : null;
            }
        }

        public void Start()
        {
            if (_running)
                return;
            _running = true;
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _running = false;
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
            var clock = Stopwatch.StartNew();
            long sent = 0;
            while (_running)
            {
                Thread.Sleep(10);
                int frames = (int)((long)(clock.Elapsed.TotalSeconds * WaveFormat.SampleRate) - sent);
                if (frames <= 0)
                    continue;
                sent += frames;
                var data = new byte[frames * WaveFormat.BlockAlign];
                if (_samples != null)
                {
                    float volume = AudioEndpointVolume.FromDevice(Device).MasterVolumeLevelScalar;
                    for (int i = 0; i < data.Length; i += 2)
                        SampleToPcm16Source.Put(data, i, _samples[_next++ % _samples.Length] * volume);
                }
                var handler = DataAvailable;
                if (handler != null)
                    handler(this, new DataAvailableEventArgs { Data = data, ByteCount = data.Length });
            }
        }
    }

    /// <summary>Capture of a render device: the same stand-in data.</summary>
    public class WasapiLoopbackCapture : WasapiCapture
    {
        public WasapiLoopbackCapture()
        {
            Device = MMDevice.RenderDevice;
        }
    }
}
