/*
 * Checks behaviour that other code depends on, using synthetic input: sine samples from AddTone, a
 * temporary .data file, or saved settings. The FFT test checks where the tone's peak lands, how
 * tall it is, and when the provider reports overload. The envelope test runs the 3D voice print
 * over successive tones and checks Envelope and PeakFrequency as fractions of the 100 to 12000 Hz
 * range. The last two tests check the sidecar reader and the restoring of default settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using CSCore.DSP;
using Main_namespace;
using Main_namespace.Properties;
using Spectrum;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules the jobs rest on: the FFT, the envelope, the .data reader and the defaults.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Feeds count samples of a sine wave, passing the same value as both arguments of Add.
        /// </summary>
        private static void AddTone(SpectrumProvider provider, double frequency, double amplitude, int count, int rate = 44100)
        {
            for (int i = 0; i < count; i++)
            {
                // At 1000 Hz and 44100 Hz one period spans about 44.1 samples.
                float v = (float)(amplitude * Math.Sin(2 * Math.PI * frequency * i / rate));
                provider.Add(v, v);
            }
        }

        [Fact]
        public void Fft_PeakInTheToneBin_AndOverloadOnlyWhenClipped()
        {
            SpectrumProvider provider = new SpectrumProvider(1, 44100, FftSize.Fft4096);
            // Exactly 4096 samples, the size of one Fft4096 frame.
            AddTone(provider, 1000, 0.5, 4096);
            float[] fft = new float[4096];
            Assert.True(provider.GetFftData(fft, this));
            // Only the first 2048 bins, below the Nyquist frequency, are searched, because a real
            // signal's spectrum mirrors above it.
            int peak = Array.IndexOf(fft, fft.Take(2048).Max());
            // 1000 Hz falls near bin 1000 * 4096 / 44100 ≈ 92.9, so one bin of slack either side
            // is allowed.
            Assert.InRange(peak, provider.GetFftBandIndex(1000) - 1, provider.GetFftBandIndex(1000) + 1);
            Assert.InRange(fft[peak], 0.4f, 0.6f);
            // No samples have been added since the last read, so no new frame is reported.
            Assert.False(provider.GetFftData(fft, this));
            Assert.False(provider.Overload);

            // A peak of 1.5 is past full scale, which must raise Overload.
            AddTone(provider, 1000, 1.5, 4096);
            Assert.True(provider.Overload);
        }

        [Fact]
        public void Envelope_IsTheToneHeightAboveThreshold_AndPeakKeepsTheLargest()
        {
            SpectrumProvider provider = new SpectrumProvider(1, 44100, FftSize.Fft4096);
            SpectrumPrint3D print = new SpectrumPrint3D
            {
                FFTSize = FftSize.Fft4096,
                SpectrumProvider = provider,
                MinimumFrequency = 100,
                MaximumFrequency = 12000,
                MinimumLevel = -90,
                MaximumLevel = 0,
                ScalingStrategy = ScalingStrategy.Linear,
                FPointCount = 300,
                ScaleFactor = 10,
                Percentage = 0.5,
                ForeColor = Color.Yellow,
                BackColor = Color.Black
            };
            using (Bitmap bitmap = new Bitmap(10, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                RectangleF rect = new RectangleF(0, 0, 10, 300);
                AddTone(provider, 6000, 0.5, 4096);
                Assert.True(print.CreateVoicePrint3D(g, rect, 0, Color.Black, 1));
                // On the linear 100 to 12000 Hz scale, 6000 Hz sits at 5900 / 11900 ≈ 0.496,
                // checked to within ±0.02.
                Assert.InRange(print.Envelope, (6000 - 100) / 11900.0 - 0.02, (6000 - 100) / 11900.0 + 0.02);
                // Column 1 with no new samples draws nothing and returns false.
                Assert.False(print.CreateVoicePrint3D(g, rect, 1, Color.Black, 1));

                AddTone(provider, 3000, 0.5, 4096);
                print.CreateVoicePrint3D(g, rect, 1, Color.Black, 1);
                Assert.InRange(print.Envelope, (3000 - 100) / 11900.0 - 0.02, (3000 - 100) / 11900.0 + 0.02);
                // The peak still holds the earlier 6000 Hz value, because the 3000 Hz envelope is
                // lower.
                Assert.InRange(print.PeakFrequency, (6000 - 100) / 11900.0 - 0.02, (6000 - 100) / 11900.0 + 0.02);

                // Below the threshold no point counts.
                print.PeakFrequency = 0;
                // An amplitude of 0.01 is about -40 dB.
                AddTone(provider, 3000, 0.01, 4096);
                print.CreateVoicePrint3D(g, rect, 2, Color.Black, 1);
                Assert.Equal(0, print.Envelope);
                Assert.Equal(0, print.PeakFrequency);

                // At 8000 Hz the picture keeps the 100 to 12000 Hz scale of the speed axis.
                provider = new SpectrumProvider(1, 8000, FftSize.Fft4096);
                print.SpectrumProvider = provider;
                // Expected 1400 / 11900 ≈ 0.118, the same scale as at 44100 Hz.
                AddTone(provider, 1500, 0.5, 4096, 8000);
                print.CreateVoicePrint3D(g, rect, 3, Color.Black, 1);
                Assert.InRange(print.Envelope, (1500 - 100) / 11900.0 - 0.02, (1500 - 100) / 11900.0 + 0.02);
            }
        }

        [Fact]
        public void DataFile_SectionsKeysAndComment()
        {
            // A GUID folder name keeps parallel or repeated runs from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Lines end in a mix of \n and \r\n to check that both are read; the sidecar is found
            // from the .wav path.
            File.WriteAllText(Path.Combine(dir, "rec.data"),
                "Probe=ignored\n[GENERAL]\nName=Doe John\r\nDate=\nOperator=Dr X\nUnknown=1\n[OTHER]\nEpoch=5\n[PARAMS]\nProbe=4 MHz\nAngle=45\n[COMMENT]\nline one\r\nline two");
            Globals.Extra_Info_st extra = Files.GetFile_Extra(Path.Combine(dir, "rec.wav"));
            Assert.Equal("Doe John", extra.Name);
            // A key with an empty value does not end the reading.
            Assert.Equal("", extra.Date);
            Assert.Equal("Dr X", extra.Operator);
            // An unknown section's lines are read as the section before it.
            Assert.Equal("5", extra.Epoch);
            Assert.Equal("4 MHz", extra.Probe);
            Assert.Equal("45", extra.Angle);
            // The comment lines are joined again with \r\n.
            Assert.Equal("line one\r\nline two", extra.sComment);

            // An empty line ends the reading.
            File.WriteAllText(Path.Combine(dir, "rec.data"), "[GENERAL]\nName=A\n\nOperator=B\n");
            extra = Files.GetFile_Extra(Path.Combine(dir, "rec.wav"));
            Assert.Equal("A", extra.Name);
            // Operator comes after the empty line, so it stays empty.
            Assert.Equal("", extra.Operator);
            // A missing sidecar gives empty fields rather than an exception.
            Assert.Equal("", Files.GetFile_Extra(Path.Combine(dir, "none.wav")).Name);
        }

        [Fact]
        public void ReadParams_DefaultsRestoreSettings()
        {
            App.Run(() =>
            {
                Settings.Default.Angle = 45;
                // Saves 45 first, so Read_Params(false) has a known value to load.
                ADN.Write_Params();
                // With false the saved values are kept and the call returns false.
                Assert.False(ADN.Read_Params(false));
                Assert.Equal(45, Settings.Default.Angle);
                try
                {
                    // With true the defaults replace the settings and the call returns true.
                    Assert.True(ADN.Read_Params(true));
                    Assert.Equal(60, Settings.Default.Angle);
                    Assert.Equal("8 MHz", Settings.Default.Probe);
                    // GetDirectoryName of the path plus a trailing separator gives the data folder
                    // without that separator.
                    Assert.Equal(Path.GetDirectoryName(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Globals.DATA_FOLDER) + "\\"), Settings.Default.User_path);
                    Assert.Equal(Globals.CUSTOM_THEME, Settings.Default.Theme_file);
                }
                finally
                {
                    // Puts the user path back and saves it, so the defaults do not stay behind for
                    // later runs.
                    Settings.Default.User_path = App.DataFolder;
                    ADN.Write_Params();
                }
            });
        }
    }
}
