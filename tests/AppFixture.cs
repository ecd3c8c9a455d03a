using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CSCore;
using CSCore.Codecs.WAV;
using Main_namespace;
using Main_namespace.Properties;
using PortableSettings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Builds the one frmMain of the run as Program does, on one UI thread, and runs each test's
    /// body on that thread (Mono's Windows Forms serves a form's messages on its own thread only).
    /// </summary>
    public static class App
    {
        private static readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private static readonly object _lock = new object();
        private static Thread _thread;
        public static string DataFolder;

        public static frmMain Main { get { return Globals.frmMain; } }

        public static void Run(Action action)
        {
            lock (_lock)
            {
                if (_thread == null) Start();
            }
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                _queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) throw new Exception(error.Message, error);
        }

        private static void Start()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "doppler-tests-" + Guid.NewGuid().ToString("N"));
            _thread = new Thread(() =>
            {
                // The test host is the program here: the theme file is the one beside the tests.
                Globals.CUSTOM_THEME = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Theme.xml");
                PortableSettingsProvider.ApplyProvider(Settings.Default);
                ADN.Get_Assembly();
                ADN.Read_Params(true);
                Settings.Default.User_path = DataFolder;
                ADN.Write_Params();
                // One patient with an analyzed recording is there before the start.
                string folder = Path.Combine(DataFolder, "Start Patient");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, Globals.PATIENT_FILENAME), "[PATIENT]\r\nName=Start\r\nFirstname=Patient\r\n[NOTES]\r\n");
                WriteTone(Path.Combine(folder, "first.wav"), 1000, 0.2);
                File.WriteAllText(Path.Combine(folder, "first.data"), "[GENERAL]\nDuration=1\n");
                new frmMain().Show();
                while (true)
                {
                    Action action;
                    if (_queue.TryTake(out action, 20)) action();
                    Application.DoEvents();
                }
            });
            _thread.IsBackground = true;
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
        }

        /// <summary>
        /// Runs body while a timer answers every CustomMessageBox it opens with its default
        /// button, and returns the texts of those it closed.
        /// </summary>
        public static List<string> AnswerDialogs(Action body)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.OfType<CustomMessage.CustomMessageBox>().ToList())
                    {
                        texts.Add(string.Join(" ", box.Controls.OfType<Label>().Select(l => l.Text)));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                body();
            }
            return texts;
        }

        /// <summary>
        /// Waits on the UI thread, serving its messages.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Writes a 16-bit mono WAV of a sine through the program's WAV writer. With bpm, a Doppler
        /// like pulse: at each beat the frequency and loudness rise sharply and decay until the
        /// next, with a late wave in the loudness.
        /// </summary>
        public static void WriteTone(string file, double frequency, double seconds, double amplitude = 0.5, int rate = 22050, double bpm = 0)
        {
            int count = (int)(rate * seconds);
            byte[] data = new byte[count * 2];
            double phase = 0;
            for (int i = 0; i < count; i++)
            {
                double t = bpm > 0 ? i / (double)rate % (60 / bpm) : 0;
                double wave = 1 + 0.4 * Math.Exp(-Math.Pow((t - 0.76) / 0.06, 2));
                phase += 2 * Math.PI * frequency * (bpm > 0 ? 0.2 + 0.8 * Math.Exp(-t / 0.1) : 1) / rate;
                short v = (short)(amplitude * (bpm > 0 ? Math.Exp(-t / 0.3) * wave : 1) * short.MaxValue * Math.Sin(phase));
                data[2 * i] = (byte)v;
                data[2 * i + 1] = (byte)(v >> 8);
            }
            using (WaveWriter writer = new WaveWriter(file, new WaveFormat(rate, 16, 1)))
            {
                writer.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Makes a saved patient with one recording and chooses it; returns the recording's path.
        /// </summary>
        public static string PatientWithRecording(string name, double frequency = 3000, double seconds = 1.5)
        {
            Patients.New_Patient();
            Main.txtName.Text = name;
            Main.txtFirstname.Text = "Test";
            Main.txtBirthday.Text = "1980-05-17";
            Patients.Save_Patient();
            string file = Path.Combine(Patients.Selected.sPatientPath, "tone.wav");
            WriteTone(file, frequency, seconds);
            return file;
        }
    }
}
