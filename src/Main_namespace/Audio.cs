/*
 * Drives Doppler audio acquisition and display for the main form: it opens either a media file for
 * playback or a live WASAPI input, and routes the samples through a notification stream that feeds
 * an FFT provider and an oscilloscope. A scrolling spectrogram is drawn one column at a time.
 * Capture(START) runs Acquire, a UI-thread loop that repaints through GenerateGraphics until the
 * state leaves START. DisplayMeasures then runs a beat-timing state machine on each new column to
 * report BPM and peak, systolic and diastolic speeds. Recording taps the same stream into a
 * temporary WAV that Save_File renames. configAcquisition must run first, or Capture does nothing
 * and Record and the drawing methods find no objects.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using CSCore;
using CSCore.CoreAudioAPI;
using CSCore.Codecs;
using CSCore.Codecs.WAV;
using CSCore.SoundIn;
using CSCore.SoundOut;
using CSCore.Streams;
using Spectrum;
using CustomMessage;

namespace Main_namespace
{
    public static class Audio
    {
        /// <summary>
        /// Source modes stored in Patients.Selected.intMode. AUDIO_FILE plays a file through
        /// WasapiOut and AUDIO_INPUT opens a capture endpoint. Any other value falls to the
        /// loopback capture in configAcquisition's switch.
        /// </summary>
        private const int AUDIO_FILE = 0;
        private const int AUDIO_INPUT = 1;
        private const int AUDIO_CAPTURE = 2;

        /// <summary>
        /// Values of _capture and of Capture's argument. TOGGLE is only an argument and is resolved
        /// to START or PAUSE before use.
        /// </summary>
        public const int TOGGLE = -1;
        public const int STOP = 0;
        private const int START = 1;
        public const int PAUSE = 2;

        /// <summary>
        /// Milliseconds used by DisplayMeasures. A peak closer than this to the previous accepted
        /// peak does not update BPM, and this long after a peak the beat state machine returns to
        /// 0.
        /// </summary>
        private const int REFRACTORY = 500;
        /// <summary>
        /// Name of the live recording, placed in the selected patient's folder by
        /// configAcquisition, Select_Source and Save_File.
        /// </summary>
        private const string RECNAME = "live.tmp";
        /// <summary>
        /// Bar layout handed to the SpectrumLine in setDisplay.
        /// </summary>
        private const int BARCOUNT = 50;
        private const int BARSPACING = 2;
        private const bool SPECQUALITY = false;

        /// <summary>
        /// Copied once when the class is first used, so Globals.frmMain must already be assigned by
        /// then.
        /// </summary>
        private static frmMain _fMain = Globals.frmMain;
        /// <summary>
        /// Upper bound for the view zoom in applyZoom; the lower bound is 1.0.
        /// </summary>
        private const double MAX_ZOOM = 3.0;

        // Acquisition grid
        public static int MAXFREQUENCY = 24000;
        public static int MINFREQUENCY = 1;
        public static int MAXLEVEL = 0;
        public static int MINLEVEL = -140;
        /// <summary>
        /// Pixel size of the copy PostProcessing makes of the sweep bitmap. Pan scales mouse
        /// coordinates by these values to draw on that copy.
        /// </summary>
        public static int imgWidth = 600;  // Picture size
        public static int imgHeight = 300;

        // BPM Processing
        public static double _BPM;
        /// <summary>
        /// Last speeds found by DisplayMeasures for the main peak, the systolic sample and the
        /// diastolic sample, in the unit named by the Unit setting.
        /// </summary>
        public static double _peakSpeed;
        public static double _sysSpeed;
        public static double _diaSpeed;
        /// <summary>
        /// Milliseconds between the last two detected peaks. It gives BPM and scales the systolic
        /// and diastolic delays.
        /// </summary>
        private static double _peakDuration;
        /// <summary>
        /// Ten-slot rings of completed beats, written at _avgIDX by DisplayMeasures. Zero slots
        /// count as empty in average().
        /// </summary>
        public static double[] _avgBPM = new double[10];
        public static double[] _avgPeakSpeed = new double[10];
        public static double[] _avgSYSspeed = new double[10];
        public static double[] _avgDIAspeed = new double[10];
        private static int _avgIDX=0;
        /// <summary>
        /// State 0 waits for a peak, 1 for the systolic sample, 2 for the diastolic sample and 3
        /// for the refractory reset.
        /// </summary>
        private static byte _beatState;
        /// <summary>
        /// _newPeak is the last detected rising edge and _prevPeak the last one accepted for BPM.
        /// </summary>
        private static DateTime _newPeak;
        private static DateTime _prevPeak;
        /// <summary>
        /// Running span of the envelope detection value since the last reset. Its midpoint is the
        /// peak threshold.
        /// </summary>
        private static double _detectionMax;
        private static double _detectionMin;
        private static double _detectionPrev;
        /// <summary>
        /// Count of points in chartEnvelope Series[2], used as the index to colour the point just
        /// added. It is zeroed whenever that series is cleared.
        /// </summary>
        private static int _marks=0;
        private static double _maxSpeed;
        private static double _minSpeed;
        /// <summary>
        /// Text built by Measure from the placed points. It is cleared on each new measurement and
        /// on source or file selection.
        /// </summary>
        public static String stMeasures = "";
        /// <summary>
        /// Previous mouse point: image coordinates in Measure, control coordinates in freehand
        /// drawing. Point.Empty means there is no previous point.
        /// </summary>
        public static System.Drawing.Point lastPoint = Point.Empty;
        /// <summary>
        /// Points placed in the current measurement, capped at 10 by Measure.
        /// </summary>
        private static int _Mpts = 0;

        // Capture
        private static WasapiCapture _soundIn;
        /// <summary>
        /// Playback device, created only in file mode.
        /// </summary>
        private static ISoundOut _soundOut;
        /// <summary>
        /// End of the processing chain. Reading it pulls samples through the FFT and scope
        /// notifications, done by WasapiOut in file mode and by the DataAvailable handler in live
        /// mode.
        /// </summary>
        private static IWaveSource _waveSource;
        private static string _WaveFilename;
        /// <summary>
        /// Start of the current recording, shown as elapsed mm:ss by Acquire.
        /// </summary>
        private static DateTime _recStart;
        /// <summary>
        /// START, PAUSE or STOP. Acquire loops only while it is START.
        /// </summary>
        public static int _capture = STOP;
        /// <summary>
        /// Set by showPosition and read by Acquire to move the track slider.
        /// </summary>
        private static TimeSpan _position;
        private static TimeSpan _length;
        /// <summary>
        /// Start of the current sweep, from which DisplayMeasures derives SpanTime.
        /// </summary>
        private static DateTime _timeSpan;
        /// <summary>
        /// Seconds covered by one full sweep. Measure uses it to turn pixel distances into
        /// milliseconds.
        /// </summary>
        public static double SpanTime;
        /// <summary>
        /// WAV writer while recording, otherwise null or a disposed writer. Access is guarded by
        /// _writerLock.
        /// </summary>
        private static IWriteable _writer = null;
        private static bool _bRecord = false;
        // Held while the capture thread writes and while Record closes the writer.
        private static readonly object _writerLock = new object();
        /// <summary>
        /// Sweep bitmap, XPointCount columns wide. GenerateGraphics draws into it and shows this
        /// same instance in picFFT3D or picViewFFT, so image swaps must not dispose it.
        /// </summary>
        private static Bitmap _bitmap3D;
        /// <summary>
        /// Column where the next spectrum slice is drawn.
        /// </summary>
        private static int _xpos;
        private static readonly int _LineThickness = 1;

        /// <summary>
        /// Display objects rebuilt by SetupSampleSource for every new source.
        /// </summary>
        private static SpectrumProvider _spectrumProvider;
        private static ISampleSource _sampleSource;
        private static SpectrumLine _lineSpectrum;
        private static SpectrumPrint3D _Print3DSpectrum;
        private static SpectrumDisplay _scopeDisplay;
        /// <summary>
        /// Sweep width in columns, taken from _Zfactor by Sampling.
        /// </summary>
        public static int XPointCount = 200;
        /// <summary>
        /// Selectable sweep widths. The zoom trackbar index picks one, and Init sets its maximum to
        /// Length - 1 = 4.
        /// </summary>
        public static int[] _Zfactor = new int[] { 100, 200, 300, 400, 500 };
        /// <summary>
        /// Current view magnification, kept between 1.0 and MAX_ZOOM by applyZoom.
        /// </summary>
        private static double _ZoomY = 1.0;

        public static void Init()
        {
            // Populate audio device comboboxes
            _fMain.cmbAudioInput.Items.Clear();
            _fMain.cmbAudioOutput.Items.Clear();
            _fMain.cmbAudioInput.Items.Add("Default");
            _fMain.cmbAudioOutput.Items.Add("Default");

            // Only active endpoints are listed, capture devices for input and render devices for
            // output.
            using (var mmDeviceEnumerator = new MMDeviceEnumerator())
            {
                using (
                    var mmDeviceCollection = mmDeviceEnumerator.EnumAudioEndpoints(DataFlow.Capture,
                        DeviceState.Active))
                {
                    foreach (var device in mmDeviceCollection)
                    {
                        _fMain.cmbAudioInput.Items.Add(device);
                    }
                }
                using (var mmDeviceCollection = mmDeviceEnumerator.EnumAudioEndpoints(DataFlow.Render, DeviceState.Active))
                {
                    foreach (var device in mmDeviceCollection)
                    {
                        _fMain.cmbAudioOutput.Items.Add(device);
                    }
                }
            }
            _fMain.picViewFFT.Width = _fMain.panelViewFFT.Width;
            _fMain.picViewFFT.Height = _fMain.panelViewFFT.Height;
            // Keeps the zoom trackbar within the _Zfactor indices that Sampling reads.
            _fMain.tbZoom.Maximum = _Zfactor.Length - 1;
        }

        public static void TabViewOpen()
        {
            _fMain.lbOperator.Text = Properties.Settings.Default.Operator;
        }

        /// <summary>
        /// Called on a one-second tick. The clock label is refreshed only while the view tab is
        /// shown, using a date format read from resources.
        /// </summary>
        public static void Timer_1S()
        { 
            if (_fMain.tabControl1.SelectedTab == _fMain.tabView)
            {
                _fMain.lblDateTime.Text = DateTime.Now.ToString(Globals.LgRM.GetString("Date_03"));
            }
        }

        public static void configAcquisition(int Mode)
        {
            _fMain.cbSingle.Visible = true;
            // Sampling runs first so XPointCount and _bitmap3D match the zoom trackbar before the
            // renderers and the sweep state are rebuilt.
            Sampling();
            switch (Mode)
            {
                case AUDIO_FILE:
                    // In file mode a loopback capture is created and initialised on the selected
                    // output device, but it is not started here. Its non-null value lets Capture's
                    // first guard pass, and Capture(STOP) disposes it. Sound comes from WasapiOut
                    // pulling _waveSource.
                    _soundIn = new WasapiLoopbackCapture();
                    _soundIn.Device = _fMain.cmbAudioOutput.SelectedIndex < 1 ? _soundIn.Device : (MMDevice)_fMain.cmbAudioOutput.SelectedItem;
                    _soundIn.Initialize();
                    // The file is decoded and down-mixed to mono, so spectrum, scope and playback
                    // all see one channel.
                    _sampleSource = CodecFactory.Instance.GetCodec(Globals.openedFile.sFile).ToSampleSource().ToMono();
                    SetupSampleSource(_sampleSource);
                    _soundOut = new WasapiOut();
                    _soundOut.Initialize(_waveSource);
                    _fMain.tbInput.Enabled = false;
                    _fMain.tbVolume.Enabled = true;
                    // Volume slider 0..100 becomes 0.0..1.0, e.g. 80 gives 0.8.
                    _soundOut.Volume = _fMain.tbVolume.Value / 100f;
                    break;
                case AUDIO_INPUT:
                    // For both live modes the device is chosen after the switch.
                    _soundIn = new WasapiCapture();
                    break;
                default:
                    _soundIn = new WasapiLoopbackCapture();
                    break;
            }
            if (Mode != AUDIO_FILE)
            {
                try 
                {
                    // If the selected item cannot be assigned, the user is warned and everything
                    // is torn down with Capture(STOP).
                    _soundIn.Device = _fMain.cmbAudioInput.SelectedIndex < 1 ? _soundIn.Device : (MMDevice)_fMain.cmbAudioInput.SelectedItem;
                }
                catch
                {
                    CustomMessage.CustomMessageBox.Show(_fMain, Globals.LgRM.GetString("FrmWarning_03"), Globals.LgRM.GetString("FrmWarning_01"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Capture(STOP);
                    return;
                }
                _soundIn.Initialize();
                // SoundInSource buffers the captured bytes. SetupSampleSource wraps the mono
                // sample source built on it and stores the result in _waveSource.
                var soundInSource = new SoundInSource(_soundIn);
                _sampleSource = soundInSource.ToSampleSource().ToMono();
                SetupSampleSource(_sampleSource);
                // Recording stays off until Record is pressed. The temp path is fixed now so that
                // Record can create the writer there.
                _bRecord = false;
                _WaveFilename = Patients.Selected.sPatientPath + "\\" + RECNAME;
                // Runs on the capture thread for each captured buffer. Reading _waveSource into
                // e.Data drains the buffered input through the notification stream, which feeds
                // the FFT and the scope. While recording, each chunk read is also written under
                // _writerLock, so Record cannot dispose the writer mid-write.
                _soundIn.DataAvailable += (s, e) =>
                {
                    int read;
                    while ((read = _waveSource.Read(e.Data, e.Offset, e.ByteCount)) > 0)
                    {
                        lock (_writerLock) if (_bRecord && _writer != null) _writer.Write(e.Data, e.Offset, read);
                    }
                };

                _fMain.tbVolume.Enabled = false;
                _fMain.tbInput.Enabled = true;
                // Input slider 0..100 becomes the endpoint master scalar 0.0..1.0, e.g. 75 gives
                // 0.75.
                AudioEndpointVolume.FromDevice(_soundIn.Device).MasterVolumeLevelScalar = _fMain.tbInput.Value / 100f;
            }
           
            // and reset sliding graph
            _xpos=0;
            _marks = 0;
            _timeSpan = DateTime.Now;
            _prevPeak = DateTime.Now;
            _newPeak = DateTime.Now;
            // Beat detection restarts in state 0 with a zero envelope span, so the first peaks are
            // judged against a fresh midpoint.
            _beatState = 0;
            _detectionMax = _detectionMin = _detectionPrev = 0;

            // Clear graphics
            clearPicture(_fMain.picScope);
            clearPicture(_fMain.picFFT);
            clearPicture(_fMain.picFFT3D);
            clearPicture(_fMain.picViewFFT);
            // Envelope, detection and mark series. _marks was zeroed above so it stays aligned
            // with Series[2].
            _fMain.chartEnvelope.Series[0].Points.Clear();
            _fMain.chartEnvelope.Series[1].Points.Clear();
            _fMain.chartEnvelope.Series[2].Points.Clear();
            // Restores picViewFFT to fill its panel and shows a scaled copy of the new sweep
            // bitmap.
            PostProcessing(true);
        }

        /// <summary>
        /// Builds the display pipeline for a new sample source. The FFT size comes from the FFTsize
        /// setting through Enum.Parse, so the setting must hold an FftSize member name or this
        /// throws. The provider, line spectrum and 3D print share that size and one provider, and
        /// the chain ends in _waveSource.
        /// </summary>
        public static void SetupSampleSource(ISampleSource aSampleSource)
        {
            // Provider for FFT plot
            _spectrumProvider = new SpectrumProvider(aSampleSource.WaveFormat.Channels, aSampleSource.WaveFormat.SampleRate, (CSCore.DSP.FftSize)Enum.Parse(typeof(CSCore.DSP.FftSize), Properties.Settings.Default.FFTsize));
            _scopeDisplay = new SpectrumDisplay(_fMain.picScope, Properties.Settings.Default.PlotForeColor, Color.Red,  Properties.Settings.Default.PlotBackColor);
            _lineSpectrum = new SpectrumLine
            {
                FFTSize = (CSCore.DSP.FftSize)Enum.Parse(typeof(CSCore.DSP.FftSize), Properties.Settings.Default.FFTsize),
                SpectrumProvider = _spectrumProvider,
                ForeColor = Properties.Settings.Default.PlotForeColor,
                BackColor = Properties.Settings.Default.PlotBackColor
            };

            _Print3DSpectrum = new SpectrumPrint3D()
            {
                FFTSize = (CSCore.DSP.FftSize)Enum.Parse(typeof(CSCore.DSP.FftSize), Properties.Settings.Default.FFTsize),
                SpectrumProvider = _spectrumProvider,
                SampleRate = aSampleSource.WaveFormat.SampleRate,
                ForeColor = Properties.Settings.Default.Gradient,
                BackColor = Properties.Settings.Default.PlotBackColor
            };
            // setDisplay runs after both renderers exist, so its null checks pass and both receive
            // the saved ranges.
            setDisplay();

            // Notification for displaying
            var notificationSource = new SingleBlockNotificationStream(aSampleSource);
            // Every sample block read through the stream goes to both the FFT provider and the
            // scope. Whoever reads _waveSource, the player or the capture handler, therefore
            // drives the displays.
            notificationSource.SingleBlockRead += (s, e) => _spectrumProvider.Add(e.Left, e.Right);
            notificationSource.SingleBlockRead += (s, e) => _scopeDisplay.AddSamples(e.Left, e.Right);
            // Produces 16-bit samples. Record gives this same format to the WaveWriter, so
            // recordings are 16-bit mono.
            _waveSource = notificationSource.ToWaveSource(16);
            _fMain.pgTools.Enabled = true;
        }

        public static void Select_Source()
        {
            // Any running source is stopped and released first. Without a selected patient nothing
            // else happens.
            Capture(STOP);
            if (Patients.Selected.sPatientName == null) return;
            // Live acquisition is refused on mains power unless debug bit 0x8000 is set; the power
            // status is read only when the bit is clear.
            if ((Properties.Settings.Default.Debug_Level & 0x8000) == 0 && SystemInformation.PowerStatus.PowerLineStatus != System.Windows.Forms.PowerLineStatus.Offline)
            {
                CustomMessage.CustomMessageBox.Show(_fMain, Globals.LgRM.GetString("FrmWarning_02"), Globals.LgRM.GetString("FrmWarning_01"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ADN.Read_Params(false);
            // AUDIO_INPUT sends Capture down the capture path instead of playback.
            Patients.Selected.intMode = AUDIO_INPUT;

            // Force selection of ADN file
            Globals.openedFile.sFile = Patients.Selected.sPatientPath + "\\" + RECNAME;

            // Update interface
            _fMain.btSave.Text = Globals.LgRM.GetString("FrmMain_Mn_03");
            // Save stays hidden until a recording exists; stopping a recording in Record shows it
            // again.
            _fMain.btSave.Visible = false;
            _fMain.cbRepeat.Visible = false;
            _fMain.btStart.Visible = true;
            _fMain.btRecord.Visible = false;
            _fMain.lbPosition.Visible = false;
            _fMain.tbTrack.Visible = false;
            _fMain.toolStripStatusMode.Text = "";
            _fMain.txtExamComment.Text = Globals.LgRM.GetString("FrmView_10");
            stMeasures = "";  // blank measure string
            // Builds the live input chain with the device chosen in cmbAudioInput.
            configAcquisition(AUDIO_INPUT);
        }

        public static void Select_File(string filename)
        { 
            Capture(STOP);
            if (Patients.Selected.sPatientName == null) return;
 
            // Unsaved changes must be confirmed with OK before another file is loaded.
            if (Globals.openedFile.bIsDirty)
            {
                if (CustomMessage.CustomMessageBox.Show(_fMain, Globals.LgRM.GetString("FrmMain_Code_01"), Globals.LgRM.GetString("Msg_Info"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    return;
            }
            // An empty name asks the user through the open dialog, filtered to formats the codec
            // factory decodes. Cancelling leaves everything stopped.
            if (filename == "")
            {
                _fMain.openFileDialog1.Title = Globals.LgRM.GetString("File_Open");
                _fMain.openFileDialog1.Filter = CodecFactory.SupportedFilesFilterEn;
                _fMain.openFileDialog1.FileName = "";
                _fMain.openFileDialog1.FilterIndex = 1;
                _fMain.openFileDialog1.InitialDirectory = Patients.Selected.sPatientPath;
                _fMain.openFileDialog1.RestoreDirectory = false;
                if (_fMain.openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                filename = _fMain.openFileDialog1.FileName;
            }
            Open_File(filename);
        }

        public static bool Open_File(string sFileName)
        {
            // Returns false without changing anything when the file is missing or its extension is
            // not in Globals.mediaExtensions. The extension comparison ignores case.
            if (File.Exists(sFileName) && Globals.mediaExtensions.Contains(Path.GetExtension(sFileName), StringComparer.OrdinalIgnoreCase))
            {
                // Get File information and conditions
                _fMain.Cursor = Cursors.WaitCursor;
                Globals.openedFile = Files.GetFile_Info(sFileName);
                Globals.extraFile = Files.GetFile_Extra(sFileName, false);
                // Each non-empty field of the companion data overrides the saved setting. All
                // conversions share one try, so the first value that fails to convert stops the
                // later ones from being applied, and only its message goes to the console.
                try
                {
                    if (Globals.extraFile.Probe != "") Properties.Settings.Default.Probe = Globals.extraFile.Probe;
                    if (Globals.extraFile.Velocity != "") Properties.Settings.Default.Velocity = Convert.ToInt32(Globals.extraFile.Velocity);
                    if (Globals.extraFile.Angle != "") Properties.Settings.Default.Angle = Convert.ToInt32(Globals.extraFile.Angle);
                    if (Globals.extraFile.MaximumFrequency != "") Properties.Settings.Default.MaximumFrequency = Convert.ToInt32(Globals.extraFile.MaximumFrequency);
                    if (Globals.extraFile.MinimumFrequency != "") Properties.Settings.Default.MinimumFrequency = Convert.ToInt32(Globals.extraFile.MinimumFrequency);
                    if (Globals.extraFile.MaximumLevel != "") Properties.Settings.Default.MaximumLevel = Convert.ToInt32(Globals.extraFile.MaximumLevel);
                    if (Globals.extraFile.MinimumLevel != "") Properties.Settings.Default.MinimumLevel = Convert.ToInt32(Globals.extraFile.MinimumLevel);
                    if (Globals.extraFile.FFTSize != "") Properties.Settings.Default.FFTsize = Globals.extraFile.FFTSize;
                    if (Globals.extraFile.UseAverage != "") Properties.Settings.Default.UseAverage = Convert.ToBoolean(Globals.extraFile.UseAverage);
                    if (Globals.extraFile.ScaleFactor != "") Properties.Settings.Default.ScaleFactor = Convert.ToInt32(Globals.extraFile.ScaleFactor);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }

                _fMain.Cursor = Cursors.Default;
                _fMain.tabControl1.SelectedTab = _fMain.tabView;
                // The form controls are refreshed from the settings just overridden, so they show
                // the file's acquisition parameters.
                _fMain.cmbProbe.Text = Properties.Settings.Default.Probe;
                _fMain.txtAngle.Text = Properties.Settings.Default.Angle.ToString() ;
                _fMain.tbIntensity.Value = Properties.Settings.Default.ScaleFactor;
                _fMain.txtExamComment.Text = Globals.extraFile.sComment;
                _fMain.toolStripStatusMode.Text = Globals.openedFile.sFilename;
                _fMain.lbOperator.Text = Globals.extraFile.Operator;
                stMeasures = "";  // blank measure string
                // Switching intMode to AUDIO_FILE makes Capture use playback and makes Save_File
                // update companion data instead of moving a recording.
                Patients.Selected.intMode = AUDIO_FILE;
                _fMain.btSave.Text = Globals.LgRM.GetString("FrmMain_Mn_12");
                _fMain.btSave.Visible = true;
                _fMain.cbRepeat.Visible = true;
                _fMain.btStart.Visible = true;
                _fMain.btRecord.Visible = false;
                _fMain.lbPosition.Visible = true;
                _fMain.tbTrack.Visible = true;
                _fMain.tbTrack.Value = 0;
                // showPosition reads the _waveSource that configAcquisition builds, so it must
                // come after it.
                configAcquisition(AUDIO_FILE);
                showPosition();
                return true;
            }
            return false;
        }

        public static void Sampling()
        {
            // Trackbar index 0..4 selects 100..500 columns, e.g. index 2 gives a 300-column sweep.
            XPointCount = _Zfactor[_fMain.tbZoom.Value];
            // A failed allocation is swallowed and the previous _bitmap3D stays in use.
            try
            {
                _bitmap3D = new Bitmap(XPointCount, _fMain.picViewFFT.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            }
            catch { }
            // The envelope chart's X axis spans one sweep, so its points line up with bitmap
            // columns.
            _fMain.chartEnvelope.ChartAreas[0].AxisX.Minimum = 0;
            _fMain.chartEnvelope.ChartAreas[0].AxisX.Maximum = XPointCount;
            _fMain.chartEnvelope.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            _fMain.chartEnvelope.Series[0].Color = Properties.Settings.Default.PlotForeColor;
        }

        public static void Capture(int iState = TOGGLE)
        {
            // Nothing happens before configAcquisition has created _soundIn, or in file mode
            // without a player. && binds tighter than ||, so the second test applies only to file
            // mode.
            if (_soundIn == null || Patients.Selected.intMode == AUDIO_FILE && _soundOut == null) return;
            // TOGGLE pauses a running capture and otherwise starts one; from PAUSE or STOP it
            // becomes START.
            iState = iState == TOGGLE ? (_capture == START ? PAUSE : START) : iState;
            if (iState == START)
            {
                if (Patients.Selected.intMode == AUDIO_FILE)
                {
                    // In file mode a paused player resumes where it stopped; otherwise Play begins
                    // from the current position.
                    if (_capture == PAUSE) { _soundOut.Resume(); }
                    else { _soundOut.Play(); }
                }
                else
                { _soundIn.Start(); }
                _fMain.btPreview.Visible=true;
                _fMain.cbRepeat.Visible = Patients.Selected.intMode == AUDIO_FILE;
                _fMain.btStart.Text = "PAUSE";
                // Recording is offered only for live input and only when single-sweep mode is off.
                _fMain.btRecord.Visible = Patients.Selected.intMode != AUDIO_FILE && !_fMain.cbSingle.Checked;
                _fMain.tbTrack.Visible = Patients.Selected.intMode == AUDIO_FILE;
                _fMain.lbPosition.Visible = _fMain.tbTrack.Visible;
                _fMain.rbMeasure.Enabled = _fMain.rbFreehand.Enabled = false;
                // _capture must be START before Acquire, whose loop runs only while it stays
                // START. Clearing bEsc stops an earlier Escape from ending the loop at once.
                _capture = START;
                Globals.bEsc = false;
                // Acquire blocks here, pumping UI events, until a pause, stop, Escape or
                // single-sweep end, and then the device is paused. If Acquire ended through
                // Capture(STOP), _soundIn is already null and the PAUSE call returns at the first
                // guard.
                Acquire();
                Capture(PAUSE);
                // Shows a scaled copy of the finished sweep in picViewFFT for measuring.
                PostProcessing(false);
            }
            else if (iState == PAUSE)
            {
                if (Patients.Selected.intMode != AUDIO_FILE)
                { _soundIn.Stop(); }
                else { _soundOut.Pause(); }
                _fMain.btRecord.Visible = false;
                _fMain.btStart.Text = "START";
                _fMain.rbMeasure.Enabled = _fMain.rbFreehand.Enabled = true;
                _capture = PAUSE;
            }
            else
            {
                // STOP releases the player, the capture device, the stream chain and any writer,
                // each only when present. They are set to null so Capture's first guard blocks new
                // starts until configAcquisition runs again.
                _capture = STOP;
                if (_soundOut != null)
                {
                    _soundOut.Stop();
                    _soundOut.Dispose();
                    _soundOut = null;
                }

                if (_soundIn != null)
                {
                    _soundIn.Stop();
                    _soundIn.Dispose();
                    _soundIn = null;
                }

                if (_waveSource != null)
                {
                    _waveSource.Dispose();
                    _waveSource = null;
                }

                if (_writer is IDisposable)
                {
                    ((IDisposable)_writer).Dispose();
                    _writer = null;
                }
                _fMain.btSource.Enabled = true;
                _fMain.btOpen.Enabled = true;
                _fMain.btSave.Visible = false;
                _fMain.cbRepeat.Visible = false;
                _fMain.cbSingle.Visible = false;
                _fMain.btStart.Visible = false;
                _fMain.btStart.Text = "START";
                _fMain.btRecord.Visible = false;
                _fMain.lbPosition.Visible = false;
                _fMain.tbTrack.Visible = false;
                _fMain.toolStripStatusMode.Text = "";
                _fMain.rbMeasure.Enabled = _fMain.rbFreehand.Enabled = true;
            }
        }

        public static void Record()
        {
            // When stopping, the flag is cleared before the lock is taken, so once the lock is
            // held the capture handler no longer writes. Disposing the writer then completes the
            // WAV file.
            if (_bRecord)
            {
                _bRecord = false;
                lock (_writerLock) if (_soundIn != null && _writer is IDisposable) ((IDisposable)_writer).Dispose();
                // Pausing stops the capture device. The recording stays in the temporary file
                // until Save_File moves it.
                Capture(PAUSE);
                _fMain.btSource.Visible = true;
                _fMain.btOpen.Visible = true;
                _fMain.btPreview.Visible = true;
                _fMain.cbSingle.Visible = true;
                _fMain.btSave.Visible = true;
                _fMain.btStart.Visible = true;
                _fMain.btRecord.Text = "RECORD";
                _fMain.btRecord.BackColor = _fMain.btStart.BackColor;
                _fMain.timerREC.Stop();
                // lDuration held the start time in Unix seconds, and subtracting turns it into the
                // length. For example, a recording started at T and stopped at T + 65 gives 65.
                Globals.openedFile.lDuration = DateTimeOffset.Now.ToUnixTimeSeconds() - Globals.openedFile.lDuration;
            }
            else
            {
                // Recording hides every control that could start another source, so only the
                // record button can end it.
                _fMain.btSource.Visible = false;
                _fMain.btOpen.Visible = false;
                _fMain.btPreview.Visible = false;
                _fMain.cbSingle.Visible = false;
                _fMain.btSave.Visible = false;
                _fMain.btStart.Visible = false;
                _fMain.btRecord.Text = "REC OFF";
                _fMain.btRecord.BackColor = Color.DarkRed;
                _fMain.lbPosition.Visible = true;
                _fMain.lbPosition.Text = "--:--";
                _fMain.toolStripStatusMode.Text = Audio.RECNAME;
                _fMain.timerREC.Start();
                _recStart = DateTime.Now;
                Globals.openedFile.lDuration = DateTimeOffset.Now.ToUnixTimeSeconds();
                // Cleanup existing file
                if (File.Exists(_WaveFilename)) File.Delete(_WaveFilename);
                // Requires a live configAcquisition to have built _waveSource and _WaveFilename.
                // The writer uses _waveSource's format, matching the bytes the handler writes, and
                // _bRecord is set only after the writer exists.
                _writer = new WaveWriter(_WaveFilename, _waveSource.WaveFormat);
                _bRecord = true;
            }
        }

        public static void setDisplay()
        {
            // The probe setting must begin with a whole number of MHz before the first space. A
            // probe text of "8 MHz" gives Fp = 8,000,000 Hz, and non-numeric text makes Convert
            // throw.
            int Fp = Convert.ToInt32(Properties.Settings.Default.Probe.Split(' ')[0]) * 1000000;   // Mhz
            // Any unit other than "m/s" is scaled by 100, i.e. treated as cm/s.
            int factor = Properties.Settings.Default.Unit == "m/s" ? 1 : 100;   // m/s
            double cosTheta = Math.Cos(Math.PI * Properties.Settings.Default.Angle / 180);
            // Doppler relation v = f * c / (2 * Fp * cos θ). With MaximumFrequency 24000, Velocity
            // 1540, an 8 MHz probe and angle 0, this gives 24000 * 1540 / 16,000,000 = 2.31, which
            // factor 100 makes 231.
            _maxSpeed = Properties.Settings.Default.MaximumFrequency * Properties.Settings.Default.Velocity / (2 * Fp * cosTheta) * factor;
            _minSpeed = Properties.Settings.Default.MinimumFrequency * Properties.Settings.Default.Velocity / (2 * Fp * cosTheta) * factor;

            // The right-hand axis covers _minSpeed.._maxSpeed with major grid lines every tenth of
            // _maxSpeed.
            _fMain.chartFFTscale.ChartAreas[0].AxisY2.IsStartedFromZero = false;
            _fMain.chartFFTscale.ChartAreas[0].AxisY2.Minimum = _minSpeed;
            _fMain.chartFFTscale.ChartAreas[0].AxisY2.Maximum = _maxSpeed;
            _fMain.chartFFTscale.ChartAreas[0].AxisY2.MajorTickMark.Enabled = true;
            _fMain.chartFFTscale.ChartAreas[0].AxisY2.MajorGrid.Interval = _maxSpeed / 10d;
            _fMain.chartFFTscale.ChartAreas[0].AxisY2.MinorTickMark.Enabled = true;
            _fMain.chartFFTscale.ChartAreas[0].AxisY2.Title = Globals.LgRM.GetString("FrmView_17") + "   " + Properties.Settings.Default.Unit;
            _fMain.chartFFTscale.ChartAreas[0].AxisY2.LabelStyle.Format = "#.#";
            _fMain.chartFFTscale.Series[0].Points.Clear();
            _fMain.chartFFTscale.Series[0].Points.AddXY(0, _maxSpeed);
            // The legend shows only when debug bit 0x0001 is set. The same bit enables the
            // detection and mark series in GenerateGraphics and DisplayMeasures.
            _fMain.chartEnvelope.Legends[0].Enabled = (Properties.Settings.Default.Debug_Level & 0x0001) == 0x0001;
            // Applied only once SetupSampleSource has created the renderer. The saved frequency
            // and level window is used, with decibel scaling.
            if (_lineSpectrum != null)
            {
                _lineSpectrum.MaximumFrequency = Audio.MAXFREQUENCY;
                _lineSpectrum.MinimumFrequency = Audio.MINFREQUENCY;
                _lineSpectrum.MaximumLevel = Audio.MAXLEVEL;
                _lineSpectrum.MinimumLevel = Audio.MINLEVEL;
                _lineSpectrum.MaximumFrequency = Properties.Settings.Default.MaximumFrequency;
                _lineSpectrum.MinimumFrequency = Properties.Settings.Default.MinimumFrequency;
                _lineSpectrum.MaximumLevel = Properties.Settings.Default.MaximumLevel;
                _lineSpectrum.MinimumLevel = Properties.Settings.Default.MinimumLevel;
                _lineSpectrum.IsLogScale = false;
                _lineSpectrum.ScalingStrategy = ScalingStrategy.Decibel;
                _lineSpectrum.UseAverage = Properties.Settings.Default.UseAverage;
                _lineSpectrum.BarCount = Audio.BARCOUNT;
                _lineSpectrum.BarSpacing = Audio.BARSPACING;
            };
            // The 3D print gets one frequency row per pixel of picViewFFT height and uses linear
            // scaling. Percentage turns SpeedThreshold from percent into a fraction, e.g. 30
            // becomes 0.3.
            if (_Print3DSpectrum != null)
            {
                _Print3DSpectrum.MaximumFrequency = Audio.MAXFREQUENCY;
                _Print3DSpectrum.MinimumFrequency = Audio.MINFREQUENCY;
                _Print3DSpectrum.MaximumLevel = Audio.MAXLEVEL;
                _Print3DSpectrum.MinimumLevel = Audio.MINLEVEL;
                _Print3DSpectrum.MaximumFrequency = Properties.Settings.Default.MaximumFrequency;
                _Print3DSpectrum.MinimumFrequency = Properties.Settings.Default.MinimumFrequency;
                _Print3DSpectrum.MaximumLevel = Properties.Settings.Default.MaximumLevel;
                _Print3DSpectrum.MinimumLevel = Properties.Settings.Default.MinimumLevel;
                _Print3DSpectrum.IsLogScale = false;
                _Print3DSpectrum.ScalingStrategy = ScalingStrategy.Linear;
                _Print3DSpectrum.UseAverage = Properties.Settings.Default.UseAverage;
                _Print3DSpectrum.FPointCount = _fMain.picViewFFT.Height;
                _Print3DSpectrum.ScaleFactor = Properties.Settings.Default.ScaleFactor;
                _Print3DSpectrum.Envelope = 0;
                _Print3DSpectrum.Percentage = Properties.Settings.Default.SpeedThreshold / 100.0;
            };
            _fMain.pgTools.Refresh();
            _fMain.lbDBmax.Text = Properties.Settings.Default.MaximumLevel + " dB";
            _fMain.lbDBmin.Text = Properties.Settings.Default.MinimumLevel + " dB";
            // The custom format puts a space before the last three digits, e.g. 24000 shows as "24
            // 000 Hz".
            _fMain.lbFFTmax.Text = Properties.Settings.Default.MaximumFrequency.ToString("# ###") + " Hz";
            _fMain.lbFFTmin.Text = Properties.Settings.Default.MinimumFrequency.ToString("# ###") + " Hz";
            // Integer arithmetic, e.g. a 480-pixel scope at 48000 Hz gives 480 * 2 * 1000 / 48000
            // = 20 ms.
            if (_sampleSource != null) { _fMain.lbScopeMax.Text = _fMain.picScope.Width * 2 * 1000 / _sampleSource.WaveFormat.SampleRate + " ms"; }
        }

        public static void Save_File()
        {
            // In live mode the temporary recording is moved to a name the user picks, by default a
            // timestamp plus " doppler.wav". Cancelling returns without a message.
            if (Patients.Selected.intMode != AUDIO_FILE)
            {
                var fileTemp = Patients.Selected.sPatientPath + "\\" + RECNAME;
                Globals.openedFile.dDate = DateTime.Now;
                Globals.openedFile.lEpoch = DateTimeOffset.Now.ToUnixTimeSeconds();

                // Cleanup existing file
                if (File.Exists(fileTemp))
                {
                    _fMain.saveFileDialog1.FileName = Globals.openedFile.dDate.ToString("yyyy-MM-dd_HHmmss") + " doppler.wav";
                    _fMain.saveFileDialog1.Title = Globals.LgRM.GetString("File_Save");
                    _fMain.saveFileDialog1.Filter = Globals.LgRM.GetString("File_Filter_01");
                    _fMain.saveFileDialog1.FilterIndex = 1;
                    _fMain.saveFileDialog1.InitialDirectory = Patients.Selected.sPatientPath;
                    _fMain.saveFileDialog1.RestoreDirectory = true;
                    if (_fMain.saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        _fMain.Cursor = Cursors.WaitCursor;
                        Globals.sDestFilename = _fMain.saveFileDialog1.FileName;
                        // File.Move throws when the target exists, so a file chosen to be
                        // overwritten is deleted first.
                        if (File.Exists(Globals.sDestFilename))  File.Delete(Globals.sDestFilename);
                        File.Move(fileTemp, Globals.sDestFilename);

                        // Write the .data file
                        Files.Save_FileExtra(Globals.sDestFilename);
                        Globals.openedFile.bIsDirty = false;
                        _fMain.Cursor = Cursors.Default;
                    }
                    else return;
                    
                } else
                {
                    // Without a recording file the user is warned and nothing is saved.
                    CustomMessage.CustomMessageBox.Show(_fMain, Globals.LgRM.GetString("File_Rec_Missing"), Globals.LgRM.GetString("File_Save"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                // File mode rewrites only the companion data of the opened file; the audio itself
                // is left as it is.
                Files.Save_FileExtra(Globals.openedFile.sFile);
            }

            // The message names the updated file in file mode, or the new destination after a live
            // save.
            CustomMessage.CustomMessageBox.Show(_fMain, 
                                                Patients.Selected.intMode == AUDIO_FILE ? Path.GetFileName(Globals.openedFile.sFile) + "\n" + Globals.LgRM.GetString("File_Updated") : Path.GetFileName(Globals.sDestFilename) + "\n" + Globals.LgRM.GetString("File_Save_OK"), Globals.LgRM.GetString("File_Save"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (Patients.Selected.intMode != AUDIO_FILE) // rename after SAVE
            { _fMain.btSave.Visible = false; }
        }

        public static void GenerateGraphics()
        {
            bool populated =false;
            // On the tools tab the scope, line spectrum and sweep column are drawn. Otherwise only
            // the sweep column and the envelope chart are updated.
            if (_fMain.tabControl1.SelectedTab == _fMain.tabTools) // tab Acquisition
            {
                // Oscilloscope
                var image = _fMain.picScope.Image;
                // The new bitmap replaces the shown one before the old image is disposed. A null
                // result keeps the previous picture.
                var bmp = _scopeDisplay.Draw(_fMain.picScope.Width, _fMain.picScope.Height);
                if (bmp != null)
                {
                    _fMain.picScope.Image = bmp;
                    if (image != null)
                        image.Dispose();
                }
                // The overload indicators latch: this method only sets them when the provider
                // reports overload and does not clear them.
                if (!_fMain.rbOverload2.Checked)
                    _fMain.rbOverload2.Checked = _spectrumProvider.Overload;

                // Spectral lines
                image = _fMain.picFFT.Image;
                bmp = _lineSpectrum.CreateSpectrumLine(_fMain.picFFT.Size, Properties.Settings.Default.PlotForeColor, Properties.Settings.Default.PlotForeColor, Properties.Settings.Default.PlotBackColor, false);
                if (bmp != null)
                {
                    _fMain.picFFT.Image = bmp;
                    if (image != null)
                        image.Dispose();
                }

                // Sliding picturebox
                using (Graphics gfx = Graphics.FromImage(_bitmap3D))
                {
                    // CreateVoicePrint3D draws column _xpos into the shared sweep bitmap and
                    // reports whether it did. The same bitmap instance is then shown without
                    // copying.
                    populated = _Print3DSpectrum.CreateVoicePrint3D(gfx, new RectangleF(0, 0, _bitmap3D.Width, _bitmap3D.Height), _xpos, Properties.Settings.Default.PlotBackColor, Audio._LineThickness);
                    _fMain.picFFT3D.Image = _bitmap3D;
                }
            } else  // Tab 2D
            {
                if (!_fMain.rbOverload1.Checked)
                    _fMain.rbOverload1.Checked = _spectrumProvider.Overload;
                using (Graphics gfx = Graphics.FromImage(_bitmap3D))
                {
                    if (_Print3DSpectrum.CreateVoicePrint3D(gfx, new RectangleF(0, 0, _bitmap3D.Width, _bitmap3D.Height), _xpos, Properties.Settings.Default.PlotBackColor, _LineThickness))
                    {
                        _fMain.picViewFFT.Image = _bitmap3D;
                        populated = true;
                        // Each drawn column adds one envelope point at the same x, keeping chart
                        // and bitmap aligned. The detection trace is added only with debug bit
                        // 0x0001.
                        _fMain.chartEnvelope.Series[0].Points.AddXY(_xpos, _Print3DSpectrum.Envelope);
                        if ((Properties.Settings.Default.Debug_Level & 0x0001) == 0x0001)
                        {
                            _fMain.chartEnvelope.Series[1].Points.AddXY(_xpos, _Print3DSpectrum.Detection);
                        }
                    }
                }
            }
            
            // Starts the overload timer whenever either indicator is lit.
            if (_fMain.rbOverload1.Checked || _fMain.rbOverload2.Checked)
                _fMain.timerOverload.Start();
            // _xpos advances only after a drawn column, and only then does the beat detector see a
            // new sample.
            if (populated)
            {
                _xpos+=_LineThickness;
                DisplayMeasures();
            }
            // reset sliding graph.
            if (_xpos > _bitmap3D.Width - 1)
            {
                // With a 200-column bitmap, after column 199 _xpos becomes 200 > 199. The sweep
                // then restarts at 0 with empty envelope series and a zero mark counter.
                _xpos = 0;
                _marks = 0;
                _fMain.chartEnvelope.Series[0].Points.Clear();
                _fMain.chartEnvelope.Series[1].Points.Clear();
                _fMain.chartEnvelope.Series[2].Points.Clear();
            }
        }

        public static void DisplayMeasures()
        {
            // Same Doppler conversion as setDisplay, recomputed on each call so setting changes
            // apply at once.
            int Fp = Convert.ToInt32(Properties.Settings.Default.Probe.Split(' ')[0]) * 1000000;   // Mhz
            int factor = Properties.Settings.Default.Unit == "m/s" ? 1 : 100;   // m/s or cm/s
            double cosTheta = Math.Cos(Math.PI * Properties.Settings.Default.Angle / 180);
            double maxVelocity = Properties.Settings.Default.MaximumFrequency * Properties.Settings.Default.Velocity / (2 * Fp * cosTheta) * factor;
            double minVelocity = Properties.Settings.Default.MinimumFrequency * Properties.Settings.Default.Velocity / (2 * Fp * cosTheta) * factor;
            // Tracking data from envelope
            if (_Print3DSpectrum.Detection > _detectionMax)
                _detectionMax = _Print3DSpectrum.Detection;
            if (_Print3DSpectrum.Detection < _detectionMin)
                _detectionMin = _Print3DSpectrum.Detection;
                // Initial Peak detection
            if (_beatState == 0)
            {
                // A peak is a rising sample whose previous value is above the tracked span's midpoint.
                if (_Print3DSpectrum.Detection > _detectionPrev && _detectionPrev > _detectionMin + (_detectionMax - _detectionMin) / 2.0)
                {
                    // Entering state 1 stamps the peak time even when the peak comes too soon to
                    // count for BPM.
                    _newPeak = DateTime.Now;
                    _beatState = 1;
                    TimeSpan deltaTime = _newPeak.Subtract(_prevPeak);
                    _peakDuration = deltaTime.TotalMilliseconds;
                    // A peak within 500 ms of the last accepted one leaves BPM and _prevPeak
                    // unchanged. An 800 ms interval gives 60000 / 800 = 75 BPM.
                    if (_peakDuration >  REFRACTORY)
                    {
                        _BPM = 60000.0 / _peakDuration;
                        _prevPeak = _newPeak;
                        // PeakFrequency maps linearly onto the speed range: 0 gives minVelocity, 1
                        // gives maxVelocity and 0.5 the midpoint.
                        _peakSpeed = (maxVelocity - minVelocity) * _Print3DSpectrum.PeakFrequency + minVelocity;
                        if ((Properties.Settings.Default.Debug_Level & 0x0001) == 0x0001)
                        {
                            // Debug mark at threshold height, coloured through index _marks: white
                            // for the main peak, green for systolic, blue for diastolic.
                            _fMain.chartEnvelope.Series[2].Points.AddXY(_xpos, Properties.Settings.Default.SpeedThreshold / 100.0);
                            _fMain.chartEnvelope.Series[2].Points[_marks++].Color = Color.White;
                        }
                    }
                }
            }
            // Secondary Systolic peak
            if (_beatState == 1 && _peakDuration > 0)
            {
                // The systolic check needs a positive interval from the last peak detection.
                DateTime now = DateTime.Now;
                TimeSpan deltaTime = now.Subtract(_newPeak);
                // The systolic sample is taken 20 + 24000 / _peakDuration ms after the peak, so
                // slower beats wait less. An 800 ms interval gives 20 + 30 = 50 ms.
                if ((int)deltaTime.TotalMilliseconds > 20.0 + 24000.0 / _peakDuration)
                {
                    _sysSpeed = (maxVelocity - minVelocity) * _Print3DSpectrum.PeakFrequency + minVelocity;
                    _beatState = 2;
                    if ((Properties.Settings.Default.Debug_Level & 0x0001) == 0x0001)
                    {
                        _fMain.chartEnvelope.Series[2].Points.AddXY(_xpos, Properties.Settings.Default.SpeedThreshold / 100.0);
                        _fMain.chartEnvelope.Series[2].Points[_marks++].Color = Color.Green;
                    }
                }
            }
            // Tertiary detection -> Diastolic peak
            if (_beatState == 2 && _peakDuration > 0)
            {
                DateTime now = DateTime.Now;
                TimeSpan deltaTime = now.Subtract(_newPeak);
                // The diastolic sample is taken 200 + 60000 / _peakDuration ms after the peak,
                // e.g. 275 ms for 800 ms. The checks run in sequence, so one call may advance more
                // than one state when enough time has passed.
                if ((int)deltaTime.TotalMilliseconds > 200.0 + 60000.0/_peakDuration)
                {
                    _diaSpeed = (maxVelocity - minVelocity) * _Print3DSpectrum.PeakFrequency + minVelocity;
                    _beatState = 3;
                    if ((Properties.Settings.Default.Debug_Level & 0x0001) == 0x0001)
                    {
                        _fMain.chartEnvelope.Series[2].Points.AddXY(_xpos, Properties.Settings.Default.SpeedThreshold / 100.0);
                        _fMain.chartEnvelope.Series[2].Points[_marks++].Color = Color.Blue;
                    }
                }
            }
            // Clear value
            if (_beatState != 0)
            {
                DateTime now = DateTime.Now;
                TimeSpan deltaTime = now.Subtract(_newPeak);
                // REFRACTORY ms after the peak the machine returns to 0 from any state. The
                // envelope span restarts at the current value and PeakFrequency is cleared for the
                // next beat.
                if ((int)deltaTime.TotalMilliseconds > REFRACTORY)
                {
                    _beatState = 0;
                    _detectionMax = _detectionMin = _Print3DSpectrum.Detection;
                    _Print3DSpectrum.PeakFrequency = 0;
                    // Only beats with an interval under 3000 ms, i.e. above 20 BPM, enter the
                    // averages. The ring index wraps, e.g. 9 becomes 10 % 10 = 0.
                    if (_peakDuration < 3000)
                    {
                        _avgBPM[_avgIDX] = _BPM;
                        _avgPeakSpeed[_avgIDX] = _peakSpeed;
                        _avgSYSspeed[_avgIDX] = _sysSpeed;
                        _avgDIAspeed[_avgIDX] = _diaSpeed;
                        _avgIDX = ++_avgIDX % _avgBPM.Length;
                    }
                }
            }

            // Once per sweep, near its end, the time since the last mark becomes SpanTime, the
            // seconds one full sweep covers.
            if (_xpos == _bitmap3D.Width - 2)
            {
                DateTime now = DateTime.Now;
                TimeSpan deltaTime = now.Subtract(_timeSpan);
                SpanTime = deltaTime.TotalSeconds;
                _fMain.lb3DFFTmax.Text = SpanTime.ToString("#0.0 s");
                _timeSpan = DateTime.Now;
            }
              
            // Overlay text: current and averaged BPM, the last peak interval, peak speed with its
            // average, averaged systolic and diastolic speeds, and sweep time.
            _fMain.chartEnvelope.Annotations["TEXT"].Text = Globals.LgRM.GetString("FrmView_11") + string.Format("{0,3:##0}", _BPM) + " BPM [" + string.Format("{0,3:##0}", average(_avgBPM)) + " " + Globals.LgRM.GetString("FrmView_12") + "]\n" +
                                                                string.Format("{0,4:##00}", _peakDuration) + "ms " + Globals.LgRM.GetString("FrmView_13") + "\n" + string.Format("{0,5:##0.0}", _peakSpeed) + " " + Properties.Settings.Default.Unit + " [" + string.Format("{0,5:##0.0}", average(_avgPeakSpeed)) + " " + Globals.LgRM.GetString("FrmView_12") + "]\n" +
                                                                "SYS: " + string.Format("{0,5:##0.0}", average(_avgSYSspeed)) + " " + Properties.Settings.Default.Unit + " - DIA: " + string.Format("{0,5:##0.0}", average(_avgDIAspeed)) + " " + Properties.Settings.Default.Unit + "\n" + Globals.LgRM.GetString("FrmView_18") + " " + SpanTime.ToString("#0.0 s");
            // Stored last, so the next call compares against this sample when looking for a rising
            // edge.
            _detectionPrev = _Print3DSpectrum.Detection;
        }

        /// <summary>
        /// Mean of the positive entries only, so unfilled zero slots are ignored: {75, 80, 0, ...}
        /// gives 77.5. With no positive entry the result is 0 / 0, which is NaN.
        /// </summary>
        public static double average(double[] table)
        {
            int ctr = 0;
            double rc = 0;
            foreach(double a in table)
            {
                if (a > 0)
                {
                    rc += a;
                    ctr++;
                }
            }
            return rc / ctr;
        }
                                                                      
        /// <summary>
        /// With max != 0 the stream first seeks to val/max of its byte length, e.g. 250 of 1000 on
        /// a 4,000,000-byte stream moves to byte 1,000,000. Position and length are then converted
        /// to times and shown as mm:ss/mm:ss.
        /// </summary>
        public static void showPosition(int max = 0, int val = 0)
        {
            // Operate moving slider
            if (max != 0)
            {
                _waveSource.Position = Convert.ToInt64((Convert.ToDouble(_waveSource.Length) * val) / max);
            }
            _position = CSCore.TimeConverterFactory.Instance.GetTimeConverterForSource<IWaveSource>(_waveSource).ToTimeSpan(_waveSource.WaveFormat, _waveSource.Position);
            _length = CSCore.TimeConverterFactory.Instance.GetTimeConverterForSource<IWaveSource>(_waveSource).ToTimeSpan(_waveSource.WaveFormat, _waveSource.Length);
            _fMain.lbPosition.Text = string.Format("{0:mm\\:ss}/{1:mm\\:ss}", _position, _length);
        }

        /// <summary>
        /// Slider 0..100 maps to playback volume 0.0..1.0, and the value is saved in the settings
        /// even when there is no player.
        /// </summary>
        public static void setVolume(int val)
        { 
            if (_soundOut != null) _soundOut.Volume = val / 100f;
            Properties.Settings.Default.Audio_vol = val;
        }
        /// <summary>
        /// Saves val. The endpoint gain is applied only while a capture device exists.
        /// </summary>
        public static void setLevel(int val)
        {  
            if (_soundIn != null) AudioEndpointVolume.FromDevice(_soundIn.Device).MasterVolumeLevelScalar = _fMain.tbInput.Value / 100f;
            Properties.Settings.Default.Audio_level = val;
        }
        
        /// <summary>
        /// Runs on the thread that called Capture and returns only when _capture leaves START,
        /// Escape is flagged or a single sweep ends. Application.DoEvents lets button handlers run
        /// and change _capture, which is how PAUSE and STOP end the loop.
        /// </summary>
        public static void Acquire()
        {
            bool go = true;

            _timeSpan = DateTime.Now;
            while (go && Audio._capture == START)
            {
                Audio.GenerateGraphics();
                Application.DoEvents();

                if (Patients.Selected.intMode == AUDIO_FILE)
                {
                    try
                    {
                        Audio.showPosition();
                        // The slider follows playback unless the user is dragging it. A zero
                        // position or length is skipped.
                        if (!_fMain._stopSliderUpdate && _length != TimeSpan.Zero && _position != TimeSpan.Zero)
                        {
                            double newValue = (_position.TotalMilliseconds / _length.TotalMilliseconds) * _fMain.tbTrack.Maximum;
                            _fMain.tbTrack.Value = (int)newValue;
                        }
                        // Playback finished: reset sound pointer
                        if (_soundOut.PlaybackState == PlaybackState.Stopped)
                        {
                            // Rewinding first lets Repeat restart from the beginning. Otherwise
                            // STOP sets _capture and ends this loop.
                            _waveSource.Position = 0;
                            if (_fMain.cbRepeat.Checked)
                            { _soundOut.Play(); }
                            else { Audio.Capture(STOP); }
                        }
                    }
                    catch { }
                    
                }
                else
                {
                    // During live recording the position label shows the elapsed recording time
                    // instead.
                    if (Audio._bRecord)
                    {
                        TimeSpan t = DateTime.Now - _recStart;
                        _fMain.lbPosition.Text = string.Format("{0:mm\\:ss}", t);

                    }
                }

                // Single mode ends after one sweep. _xpos is put past the last column, so the wrap
                // test at the end of the next GenerateGraphics call restarts the sweep.
                if (Globals.bEsc || (_fMain.cbSingle.Checked && Audio._xpos > Audio._bitmap3D.Width-2))
                {
                    _xpos = _bitmap3D.Width;
                    go = false;
                } 
            }
        }

        /// <summary>
        /// Paints the current image with the control's background, then detaches it; the image
        /// object is not disposed here.
        /// </summary>
        private static void clearPicture(PictureBox pic)
        {
            if (pic.Image != null)
            {
                using (Graphics CanvasGraphics = Graphics.FromImage(pic.Image))
                    CanvasGraphics.Clear(pic.BackColor); // fill background with a color
            }
            pic.Image = null; // clear image
        }

        /// <summary>
        /// With bReset the view returns to unzoomed panel size at the origin. A new imgWidth x
        /// imgHeight copy of the sweep bitmap is then drawn with bicubic scaling and shown, so
        /// Measure and Pan draw on the copy and the sweep bitmap stays unmarked.
        /// </summary>
        public static void PostProcessing(bool bReset=false)
        {
            if (bReset)
            {
                _fMain.picViewFFT.Top = 0;
                _fMain.picViewFFT.Left = 0;
                _fMain.picViewFFT.Width = _fMain.panelViewFFT.Width;
                _fMain.picViewFFT.Height = _fMain.panelViewFFT.Height;
            }
            // Nothing to show until Sampling has allocated the sweep bitmap.
            if (_bitmap3D == null) return;
            Bitmap objBitmap = new Bitmap(Audio.imgWidth, Audio.imgHeight);
            using (Graphics g = Graphics.FromImage(objBitmap))
            {
                g.InterpolationMode = InterpolationMode.Bicubic;
                g.CompositingQuality = CompositingQuality.Default;
                g.SmoothingMode = SmoothingMode.None;
                g.DrawImage(_bitmap3D, new Rectangle(System.Drawing.Point.Empty, objBitmap.Size));
                // The copy it replaces is disposed; a sweep bitmap still shown is kept.
                Image old = _fMain.picViewFFT.Image;
                _fMain.picViewFFT.Image = objBitmap;
                if (old != null && old != _bitmap3D && old != _fMain.picFFT3D.Image) old.Dispose();
            }
        }

        public static void Measure(MouseEventArgs e)
        {
            double time, deltaX, velocity;
            String szMeasure="";
            Pen tPen;
            Point XAxis, LastPosition = Point.Empty, pt;
            Font fFont = new Font("Courier New", 14);
            Font fSmall = new Font("Courier New", 8);
            Font fMarker = new Font("Wingdings 2", 14);
            int iCellWidth = (int)(fFont.Size / 2);
            // The middle button belongs to panning, and nothing is done without an image.
            if (_fMain.picViewFFT.Image == null || e.Button==MouseButtons.Middle)
                return;
            // Without Ctrl each click starts a new measurement: a fresh copy of the sweep erases
            // the old marks, and the point list and text are cleared. With Ctrl held, points
            // accumulate.
            if (Control.ModifierKeys != Keys.Control)
            {
                PostProcessing(false);
                _Mpts = 0;
                stMeasures = ""; // Message
                lastPoint = Point.Empty;
            }
            if (e.Button == MouseButtons.Right)
                return; // Right-clic = panning
            // In freehand mode a click only restarts the stroke; Pan draws it.
            if (_fMain.rbFreehand.Checked)
            {
                lastPoint = Point.Empty;
                return;
            }
            // At most ten points per measurement.
            if (_Mpts > 9)
                return;
            _Mpts++;
            using (Graphics gImage = Graphics.FromImage(_fMain.picViewFFT.Image))
            {
                XAxis = Point.Empty;
                // Mouse positions are scaled from control pixels to image pixels. x = 300 on a
                // 1200-pixel-wide control over a 600-pixel image gives 150.
                XAxis.X = _fMain.picViewFFT.Image.Width * e.X / _fMain.picViewFFT.Width;
                XAxis.Y = _fMain.picViewFFT.Image.Height;

                gImage.DrawString("+\t", fFont, Brushes.Red, XAxis.X - iCellWidth, XAxis.Y - iCellWidth - 4);
                LastPosition.X = _fMain.picViewFFT.Image.Width * e.X / _fMain.picViewFFT.Width;
                LastPosition.Y = _fMain.picViewFFT.Image.Height * e.Y / _fMain.picViewFFT.Height;

                gImage.DrawString("Î", fMarker, Brushes.Red, LastPosition.X - iCellWidth - 3, LastPosition.Y - iCellWidth);
                pt = lastPoint;
                lastPoint = LastPosition;
                deltaX = Math.Abs(pt.X - LastPosition.X);
                // Height above the bottom maps linearly to speed: the bottom row is _minSpeed and
                // the top row _maxSpeed.
                velocity = (XAxis.Y - LastPosition.Y) * (_maxSpeed - _minSpeed) / _fMain.picViewFFT.Image.Height + _minSpeed;
                // Horizontal distance times sweep time. With 60 pixels on a 600-pixel image and
                // SpanTime 4 s this gives 400 ms, so BPM = 60000 / 400 = 150. Zero distance gives
                // NaN BPM.
                time = deltaX * SpanTime * 1000.0 / _fMain.picViewFFT.Image.Width;  // Time interval in ms
                double BPM = (time > 0) ? 60000.0 / time : double.NaN;
                char marker = (char)(_Mpts + 116);
                gImage.DrawString(marker.ToString(), fMarker, Brushes.LightSteelBlue, LastPosition.X + 5, LastPosition.Y - 8);
                gImage.DrawString(velocity.ToString("#0.0") + Properties.Settings.Default.Unit, fSmall, Brushes.Cyan, LastPosition.X, LastPosition.Y + 8);

                // From the second point on, a vertical line at the previous x and a horizontal
                // line at the new y are drawn, with the interval and BPM label. The first point
                // shows only its speed.
                if (pt != Point.Empty)
                {
                    tPen = new Pen(Color.LightYellow, 1);
                    gImage.DrawLine(tPen, pt.X, XAxis.Y, pt.X, pt.Y);
                    gImage.DrawLine(tPen, pt.X, LastPosition.Y, LastPosition.X, LastPosition.Y);
                    tPen.Dispose();
                    szMeasure = time.ToString("t:#0ms\n") + BPM.ToString("(#0 BPM)");
                    gImage.DrawString(szMeasure, fSmall, Brushes.LightYellow, LastPosition.X, LastPosition.Y + 20);
                }
                // Appends a summary for each point, e.g. "[2] 35.0 " followed by the interval text
                // when there is one.
                stMeasures += _Mpts.ToString("[#] ") + velocity.ToString("#0.0 ") + szMeasure + " ";
            }
            fFont.Dispose(); fSmall.Dispose(); fMarker.Dispose();
            _fMain.picViewFFT.Refresh();
        }

        public static void Zoom(MouseEventArgs e)
        {
            // Wheel events only; each step continues from the current _ZoomY.
            if (_fMain.picViewFFT.Image != null && e.Delta !=0)
            {
                applyZoom(e.X, e.Y, e.Delta, _ZoomY);
            }
        }

        public static void applyZoom(int eX, int eY, int eD, double ZoomFactor = 1.0)
        {
            // Get adjusted coordinates to refer to FFT origin
            int rX = eX - _fMain.panelViewFFT.Left - _fMain.tabControl1.Left - 5;

            // Mouse position ratio
            double ratioX = (rX - _fMain.picViewFFT.Left) / ((double)_fMain.picViewFFT.Width);

            // Change zoom factor accordingly
            _ZoomY = ZoomFactor;
            // One standard wheel notch (delta 120) changes the zoom by 0.12, and the result is
            // clamped to 1.0..MAX_ZOOM.
            _ZoomY += eD / 1000f;
            _ZoomY = Math.Min(_ZoomY, MAX_ZOOM);
            _ZoomY = Math.Max(_ZoomY, 1.0);

            // The picture scales with the panel, and Left is chosen so the point at ratioX stays
            // under rX. Left is then clamped so no gap opens at either side. Top aligns the
            // picture's bottom with the panel's bottom, so zooming grows the picture upward.
            _fMain.picViewFFT.Width = Convert.ToInt32(_fMain.panelViewFFT.Width * _ZoomY);
            _fMain.picViewFFT.Height = Convert.ToInt32(_fMain.panelViewFFT.Height * _ZoomY);
            _fMain.picViewFFT.Left = (int)(_fMain.picViewFFT.Width * ratioX * -1) + rX;
            _fMain.picViewFFT.Top = _fMain.panelViewFFT.Height - _fMain.picViewFFT.Height;
            _fMain.picViewFFT.Left = Math.Min(_fMain.picViewFFT.Left, 0);
            _fMain.picViewFFT.Left = Math.Max(_fMain.picViewFFT.Left, _fMain.panelViewFFT.Width - _fMain.picViewFFT.Width);
            _fMain.lblZoom.Text = "x" + _ZoomY.ToString("0.#");
            // The speed-scale chart follows the picture's height and top, so its axis stays in
            // register with the image.
            _fMain.chartFFTscale.Height = _fMain.picViewFFT.Height;
            _fMain.chartFFTscale.Top = _fMain.picViewFFT.Top;
        }
        
        public static void Pan(MouseEventArgs e)
        {
            if (_bitmap3D == null) return;
            // In freehand drawing, each move with the left button draws a magenta segment from the
            // previous point to the current one, both scaled from control to image coordinates.
            // The current point then becomes the previous one.
            if (_fMain.rbFreehand.Checked && e.Button == MouseButtons.Left)
            {
                if (lastPoint != Point.Empty)
                {
                    double ratioX = (double)imgWidth / _fMain.picViewFFT.Width;
                    double ratioY = (double)imgHeight / _fMain.picViewFFT.Height;
                    Graphics gFF = Graphics.FromImage(_fMain.picViewFFT.Image);
                    gFF.SmoothingMode = SmoothingMode.AntiAlias;
                    using (Pen pen = new Pen(Color.Magenta, 2))
                        gFF.DrawLine(pen, (int)(lastPoint.X * ratioX), (int)(lastPoint.Y * ratioY), (int)(e.X * ratioX), (int)(e.Y * ratioY));
                    gFF.Dispose();
                    _fMain.picViewFFT.Refresh();
                }
                lastPoint = e.Location;
            }
            else if (_bitmap3D != null && e.Button == MouseButtons.Middle)
            {
                // The first middle-button move records the reference point, and every later offset
                // is measured from it.
                if (Globals.MouseDownState == null)
                {
                    Globals.MouseDownState = e;
                }

                // Do displacement
                int newTop = _fMain.picViewFFT.Top + e.Location.Y - Globals.MouseDownState.Y;
                int newLeft = _fMain.picViewFFT.Left + e.Location.X - Globals.MouseDownState.X;
                // Top is pinned so the picture's bottom stays at the panel's bottom, and only
                // horizontal dragging moves the view. Left is clamped to the range from panel
                // width minus picture width up to 0.
                newTop = _fMain.panelViewFFT.Height - _fMain.picViewFFT.Height;
                // Validation: borders
                newLeft = Math.Min(newLeft, 0);
                newLeft = Math.Max(newLeft, _fMain.panelViewFFT.Width - _fMain.picViewFFT.Width);
                // Move Picture to new position
                _fMain.picViewFFT.Top = newTop;
                _fMain.picViewFFT.Left = newLeft;
                _fMain.chartFFTscale.Height = _fMain.picViewFFT.Height;
                _fMain.chartFFTscale.Top = _fMain.picViewFFT.Top;
            }
        }
    }
}
