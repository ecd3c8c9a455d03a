namespace Spectrum
{
    /// <summary>
    /// Source of spectrum data for the displays.
    /// </summary>
    public interface ISpectrumProvider
    {
        // Fills the buffer with the current magnitudes; false when the context already had them.
        bool GetFftData(float[] fftResultBuffer, object context);

        int GetFftBandIndex(float frequency);
    }
}
