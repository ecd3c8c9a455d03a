/*
 * Keeps the main form's view tab in step with language resources, saved settings and the patient
 * fields. Init sets captions from Globals.LgRM, loads settings into the audio, probe and zoom
 * controls, prepares the envelope chart and finishes by calling patientViewUpdate.
 * patientViewUpdate copies the patient form's fields into the view panel. fixTheme separately
 * recolours that panel, partly by copying colours from other controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Main_namespace.Properties;

namespace Main_namespace
{
    public static class View
    {
        #region "View"
        /// <summary>
        /// Captured once when View is first initialized, so Globals.frmMain must be set before any
        /// View member runs.
        /// </summary>
        private static readonly frmMain _fMain = Globals.frmMain;

        public static void Init()
        {
            //' button names
            _fMain.tabView.Text = Globals.LgRM.GetString("FrmMain_Mn_01");  // Tab Source
            _fMain.btSource.Text = Globals.LgRM.GetString("FrmMain_Mn_11"); // Button source
            _fMain.btOpen.Text = Globals.LgRM.GetString("FrmMain_Mn_02");   // Button open input file
            _fMain.btSave.Text = Globals.LgRM.GetString("FrmMain_Mn_03");
            _fMain.btPreview.Text = Globals.LgRM.GetString("FrmMain_Mn_05");
            _fMain.cbSingle.Text = Globals.LgRM.GetString("FrmMain_Mn_13");
            _fMain.cbRepeat.Text = Globals.LgRM.GetString("FrmMain_Mn_14");
            // Translations
            _fMain.lbAudioIn.Text = Globals.LgRM.GetString("FrmView_01"); // Audio input
            _fMain.rbOverload1.Text = Globals.LgRM.GetString("FrmView_03"); // Probe overload
            _fMain.lbAudioOut.Text = Globals.LgRM.GetString("FrmView_04"); // Audio output
            _fMain.lbProbe.Text = Globals.LgRM.GetString("FrmView_06"); // Probe
            _fMain.lbNotes.Text = Globals.LgRM.GetString("FrmView_08"); // Notes:
            _fMain.lbZoom.Text = Globals.LgRM.GetString("FrmView_15"); // Zoom:
            _fMain.lbViewName.Text = "";
            _fMain.lbViewFirstname.Text = "";
            _fMain.lbViewBirthday.Text = "";
            _fMain.lbViewPhysician.Text = "";
            _fMain.txtViewComments.Text = "";
            _fMain.lblOperator.Text = Globals.LgRM.GetString("FrmView_24"); // Operator:

            _fMain.lbOperator.Text = Settings.Default.Operator; // Operator:
            _fMain.cmbAudioInput.Text = Settings.Default.Audio_in;
            // TrackBar.Value throws when given a value outside the bar's range, so the saved
            // ScaleFactor and Audio_vol must fit tbIntensity and tbVolume.
            _fMain.tbIntensity.Value = Settings.Default.ScaleFactor;
            _fMain.cmbAudioOutput.Text = Settings.Default.Audio_out;
            _fMain.tbVolume.Value = Settings.Default.Audio_vol;
            _fMain.cmbProbe.Text = Settings.Default.Probe;

            _fMain.txtAngle.Text = Settings.Default.Angle.ToString();
            // The probe list is rebuilt from Globals.ProbeTypes on every call, so calling Init
            // again doesn't duplicate entries.
            _fMain.cmbProbe.Items.Clear();

            foreach (string sItem in Globals.ProbeTypes)
            {
                _fMain.cmbProbe.Items.Add(sItem);
            }
            // The zoom bar position is the index of XPointCount in Audio._Zfactor: if it is the
            // third entry the bar is set to 2, and a value not in the array gives -1.
            _fMain.tbZoom.Value = Array.IndexOf(Audio._Zfactor, Audio.XPointCount);
            _fMain.cbRepeat.Checked = Settings.Default.Repeat;
            // Initializze envelope
            // Setup chart
            _fMain.lbAmplitude.Text = Globals.LgRM.GetString("FrmView_16");
            // The Y axis is fixed to 0..1, with major lines every 0.1 and minor lines every 0.05
            // from zero, that is 10 and 20 divisions.
            _fMain.chartEnvelope.ChartAreas[0].AxisY2.Title = _fMain.lbAmplitude.Text; // "Amplitude"
            _fMain.chartEnvelope.ChartAreas[0].AxisY.Minimum = 0;
            _fMain.chartEnvelope.ChartAreas[0].AxisY.Maximum = 1;
            _fMain.chartEnvelope.ChartAreas[0].AxisY.MajorGrid.Interval = 0.1;
            _fMain.chartEnvelope.ChartAreas[0].AxisY.MajorGrid.IntervalOffset = 0;
            _fMain.chartEnvelope.ChartAreas[0].AxisY.MinorGrid.Interval = 0.05;
            _fMain.chartEnvelope.ChartAreas[0].AxisY.MinorGrid.IntervalOffset = 0;
            _fMain.chartEnvelope.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
            // The legend shows only when bit 0 of Debug_Level is set: 1 or 3 turn it on, while 0
            // or 2 leave it off.
            _fMain.chartEnvelope.Legends[0].Enabled = (Settings.Default.Debug_Level & 0x1) == 0x1;
            // Any earlier envelope is dropped, and the series restarts with one point at (0,0).
            _fMain.chartEnvelope.Series[0].Points.Clear();
            _fMain.chartEnvelope.Series[0].Points.AddXY(0, 0);
            // Runs after the view labels above are reset to empty, so with no patient name they
            // stay empty.
            patientViewUpdate();

        }

        /// <summary>
        /// The chained assignments give each listed control the same value; colours are read from
        /// txtViewComments, chartEnvelope and cmbAudioInput at the moment of the call, so they
        /// follow whatever those controls carry then.
        /// </summary>
        public static void fixTheme()
        {
            // fix theme for 'viewPanel'
            _fMain.lbViewName.BorderStyle =
            _fMain.lbViewFirstname.BorderStyle =
                _fMain.lbViewBirthday.BorderStyle =
                _fMain.lbViewPhysician.BorderStyle =
                    _fMain.txtViewComments.BorderStyle =
                        _fMain.lbAmplitude.BorderStyle = BorderStyle.None;
            _fMain.lbViewName.ForeColor =
                _fMain.lbViewFirstname.ForeColor =
                    _fMain.lbViewBirthday.ForeColor =
                        _fMain.lbViewPhysician.ForeColor = _fMain.txtViewComments.ForeColor;
            _fMain.lbScopeMin.ForeColor =
                _fMain.lbScopeMax.ForeColor =
                    _fMain.lbFFTmin.ForeColor =
                        _fMain.lbFFTmax.ForeColor =
                            _fMain.lbDBmin.ForeColor =
                                _fMain.lbDBmax.ForeColor =
                                    _fMain.lb3DFFTmin.ForeColor =
                                        _fMain.lb3DFFTmax.ForeColor = Color.Gray;
            _fMain.lbAmplitude.ForeColor = Color.LightGray;

            _fMain.lbAmplitude.BackColor =
                _fMain.lbOperator.BackColor =
                    _fMain.txtAngle.BackColor =
                        _fMain.chartEnvelope.BackColor;

            _fMain.txtExamComment.BackColor =
                _fMain.cmbAudioInput.BackColor;

            _fMain.picViewFFT.BackColor = Settings.Default.PlotBackColor;
        }

        public static void patientViewUpdate()
        {

            Application.DoEvents();
            // An empty name means no patient: the labels keep their current text, and only the
            // comments box shows the localized placeholder.
            if (_fMain.txtName.Text != "")
            {
                _fMain.lbViewName.Text = _fMain.txtName.Text;
                _fMain.lbViewFirstname.Text = _fMain.txtFirstname.Text;
                _fMain.lbViewBirthday.Text = _fMain.txtBirthday.Text;
                _fMain.lbViewPhysician.Text = _fMain.txtPhysician.Text;
                _fMain.txtViewComments.Text = _fMain.txtComments.Text;
            }
            else
            {
                _fMain.txtViewComments.Text = Globals.LgRM.GetString("FrmPatient_11"); // "Nothing has been selected for analysis";
            }
        }

        #endregion
    } // Class 'View'
}
