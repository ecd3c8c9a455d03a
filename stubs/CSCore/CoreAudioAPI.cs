// Stand-in for the CSCore audio library's API: there is no sound card here, so the device list
// holds one stand-in capture device and one stand-in render device, each keeping its own volume.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CSCore.CoreAudioAPI
{
    public enum DataFlow
    {
        Render,
        Capture
    }

    [Flags]
    public enum DeviceState
    {
        Active = 1,
        Disabled = 2,
        NotPresent = 4,
        UnPlugged = 8
    }

    public class MMDevice
    {
        internal static readonly MMDevice CaptureDevice = new MMDevice("Stand-in capture device", DataFlow.Capture);
        internal static readonly MMDevice RenderDevice = new MMDevice("Stand-in render device", DataFlow.Render);
        internal readonly AudioEndpointVolume Volume = new AudioEndpointVolume();
        internal readonly DataFlow DataFlow;

        private MMDevice(string friendlyName, DataFlow dataFlow)
        {
            FriendlyName = friendlyName;
            DataFlow = dataFlow;
        }

        public string FriendlyName { get; private set; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }

    public class MMDeviceCollection : List<MMDevice>, IDisposable
    {
        public void Dispose() { }
    }

    public class MMDeviceEnumerator : IDisposable
    {
        /// <summary>The stand-in devices are always active.</summary>
        public MMDeviceCollection EnumAudioEndpoints(DataFlow dataFlow, DeviceState stateMask)
        {
            var devices = new MMDeviceCollection();
            devices.AddRange(new[] { MMDevice.RenderDevice, MMDevice.CaptureDevice }
                .Where(d => d.DataFlow == dataFlow && (stateMask & DeviceState.Active) != 0));
            return devices;
        }

        public void Dispose() { }
    }

    public class AudioEndpointVolume
    {
        internal AudioEndpointVolume()
        {
            MasterVolumeLevelScalar = 1f;
        }

        public static AudioEndpointVolume FromDevice(MMDevice device)
        {
            return device.Volume;
        }

        /// <summary>The master volume of the device, 0..1.</summary>
        public float MasterVolumeLevelScalar { get; set; }
    }
}
