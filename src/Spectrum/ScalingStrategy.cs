namespace Spectrum
{
    /// <summary>
    /// How a magnitude is mapped to a display level.
    /// </summary>
    public enum ScalingStrategy
    {
        Decibel,
        Linear,
        Sqrt
    }
}
