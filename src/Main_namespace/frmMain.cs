/*
 * Builds the main window and forwards nearly every control event to the static modules (Audio,
 * Files, Patients, Printing, Preferences, ADN) or into Settings.Default. The constructor publishes
 * the form in Globals.frmMain, builds the controls, sets the language, initializes each module,
 * then applies the theme and the module colour fixes, in that order. State shared with the modules
 * goes through Globals (bEsc, MouseDownState) and the public _stopSliderUpdate flag. Startup ends
 * in the Shown handler, which closes any splash form and then opens the recording named on the
 * command line.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CustomTheme;
using Main_namespace.Properties;

namespace Main_namespace
{
    /// <summary>
    /// The main window: a left menu selecting the tabs of tabControl1, whose tab headers are
    /// hidden. The modules (Audio, View, Tools, Preferences, Patients, Files, Printing) keep this
    /// form at their first use, so Globals.frmMain is set before any of them runs.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Static and created at the end of the constructor; Fix_Theme must run after it so the
        /// module colours are applied over the theme.
        /// </summary>
        public static ThemeManager themeManager;
        /// <summary>
        /// Set while the user drags tbTrack, so Audio.Acquire leaves the slider alone.
        /// </summary>
        public bool _stopSliderUpdate = false;

        public frmMain()
        {
            // Assigned before InitializeComponent and the module Init calls, so Globals.frmMain is
            // never null while any of them runs.
            Globals.frmMain = this;
            InitializeComponent();
            Text = Globals.AssemblyData.Title;
            Icon = Resources.program_icon;
            picPrintLogo.Image = Resources.print_banner;
            // Every page printed through printDocument1, which Printing.Print_Pages draws in
            // PrintPage, starts out in landscape.
            printDocument1.DefaultPageSettings.Landscape = true;

            // The language comes from the saved settings and is set before any module is
            // initialized.
            Languages.InitLanguage(Settings.Default.Language);
            Audio.Init();
            View.Init();
            Tools.Init();
            Preferences.Init();
            Patients.Init();
            ToolStripStatusCopyright.Text = Globals.AssemblyData.Product + " " + Globals.AssemblyData.Copyrights;

            // Enum.Parse throws if the stored Theme_style names no Theme member, and construction
            // would then fail.
            themeManager = new ThemeManager(this, (Theme)Enum.Parse(typeof(Theme), Settings.Default.Theme_style), Settings.Default.Theme_file);
            // Must come after the ThemeManager is created, or the theme would paint over the
            // module fixes.
            Fix_Theme();
        }

        /// <summary>
        /// The module colours that the theme pass does not reach, taken after it.
        /// </summary>
        public void Fix_Theme()
        {
            View.fixTheme();
            Tools.fixTheme();
            Preferences.fixTheme();
        }

        /// <summary>
        /// Called with the command line of this start, and of any later start handed over by the
        /// single-instance controller: opens the recording it names.
        /// </summary>
        public void NewArgumentsReceived(string[] args)
        {
            // A handover from a later start can arrive while the window is minimized or behind
            // others, so it is restored and activated first.
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            Activate();
            // Only the first argument is used, and a path that does not exist is ignored without a
            // message.
            if (args.Length > 0 && File.Exists(args[0]))
            {
                // The patient is the folder holding the file, and it is loaded before the file
                // opens; GetFullPath resolves a relative argument against the current directory,
                // so "p1/rec.wav" loads the folder "p1".
                Patients.Load_Patient(Path.GetDirectoryName(Path.GetFullPath(args[0])));
                Files.Open_File(args[0]);
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // ToList copies the matches first, because closing a form changes
            // Application.OpenForms while it is being enumerated.
            foreach (frmSplash fSplash in Application.OpenForms.OfType<frmSplash>().ToList())
            {
                fSplash.Close();
            }
            // Skip(1) drops element 0, which Environment.GetCommandLineArgs fills with the program
            // path.
            NewArgumentsReceived(Environment.GetCommandLineArgs().Skip(1).ToArray());
        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Only sets Globals.bEsc; nothing in this form ever clears it.
            if (e.KeyCode == Keys.Escape) Globals.bEsc = true;
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The open file is closed before the parameters are written, and both happen before
            // the window is gone.
            Files.Close_File();
            ADN.Write_Params();
        }

        // Under Mono a main form closed from inside DoEvents (Quit while Audio.Acquire loops)
        // leaves Application.Run waiting; Exit ends it.
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e) { Application.Exit(); }

        #region "Menu"
        /// <summary>
        /// Each menu button only switches tabs; Quit shows a confirmation tab, and only btQuitOk
        /// closes the form.
        /// </summary>
        private void butView_Click(object sender, EventArgs e) { tabControl1.SelectedTab = tabView; }
        private void butPatients_Click(object sender, EventArgs e) { tabControl1.SelectedTab = tabPatients; }
        private void butTools_Click(object sender, EventArgs e) { tabControl1.SelectedTab = tabTools; }
        private void butPreferences_Click(object sender, EventArgs e) { tabControl1.SelectedTab = tabPreferences; }
        private void butAbout_Click(object sender, EventArgs e) { tabControl1.SelectedTab = tabAbout; }
        private void butQuit_Click(object sender, EventArgs e) { tabControl1.SelectedTab = tabQuit; }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Audio.TabViewOpen runs each time the View tab becomes the selected one, not when
            // other tabs are chosen.
            if (tabControl1.SelectedTab == tabView) Audio.TabViewOpen();
        }
        #endregion

        #region "View tab"
        private void btSource_Click(object sender, EventArgs e) { Audio.Select_Source(); }
        /// <summary>
        /// The empty path is what Files.Open_File gets from this button, unlike the full paths
        /// passed from the command line and the patient tree.
        /// </summary>
        private void btOpen_Click(object sender, EventArgs e) { Files.Open_File(""); }
        private void btSave_Click(object sender, EventArgs e) { Audio.Save_File(); }
        /// <summary>
        /// Audio.TOGGLE is passed so that a single button both starts and stops capture.
        /// </summary>
        private void btStart_Click(object sender, EventArgs e) { Audio.Capture(Audio.TOGGLE); }
        private void btRecord_Click(object sender, EventArgs e) { Audio.Record(); }
        private void btPreview_Click(object sender, EventArgs e) { Printing.Preview(); }
        private void cbRepeat_CheckedChanged(object sender, EventArgs e) { Settings.Default.Repeat = cbRepeat.Checked; }

        private void tbTrack_MouseDown(object sender, MouseEventArgs e) { _stopSliderUpdate = true; }

        /// <summary>
        /// On release the slider's final value and its maximum go to Audio.showPosition first, and
        /// only then does the flag clear to let Audio.Acquire move the slider again.
        /// </summary>
        private void tbTrack_MouseUp(object sender, MouseEventArgs e)
        {
            Audio.showPosition(tbTrack.Maximum, tbTrack.Value);
            _stopSliderUpdate = false;
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user's choice, so filling the combo boxes from
        /// code does not overwrite the saved device names.
        /// </summary>
        private void cmbAudioInput_SelectionChangeCommitted(object sender, EventArgs e) { Settings.Default.Audio_in = cmbAudioInput.Text; }
        private void cmbAudioOutput_SelectionChangeCommitted(object sender, EventArgs e) { Settings.Default.Audio_out = cmbAudioOutput.Text; }
        private void tbInput_ValueChanged(object sender, EventArgs e) { Audio.setLevel(tbInput.Value); }
        private void tbVolume_ValueChanged(object sender, EventArgs e) { Audio.setVolume(tbVolume.Value); }

        /// <summary>
        /// The setting is stored before Audio.setDisplay is called, so the display is redrawn after
        /// the value is saved.
        /// </summary>
        private void cmbProbe_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Settings.Default.Probe = cmbProbe.Text;
            Audio.setDisplay();
        }

        private void txtAngle_TextChanged(object sender, EventArgs e)
        {
            // Only a number is taken; other text leaves the angle as it was.
            if (int.TryParse(txtAngle.Text, out int angle))
            {
                Settings.Default.Angle = angle;
                Audio.setDisplay();
            }
        }

        /// <summary>
        /// The slider value is stored unchanged as ScaleFactor before the display is redrawn.
        /// </summary>
        private void tbIntensity_ValueChanged(object sender, EventArgs e)
        {
            Settings.Default.ScaleFactor = tbIntensity.Value;
            Audio.setDisplay();
        }

        private void tbZoom_ValueChanged(object sender, EventArgs e) { Audio.Sampling(); }

        /// <summary>
        /// Globals.MouseDownState keeps the press event until MouseUp sets it back to null, and the
        /// press is also passed to Audio.Measure.
        /// </summary>
        private void picViewFFT_MouseDown(object sender, MouseEventArgs e)
        {
            Globals.MouseDownState = e;
            Audio.Measure(e);
        }

        /// <summary>
        /// Taking focus on entry lets the picture box receive MouseWheel events, which WinForms
        /// sends to the focused control.
        /// </summary>
        private void picViewFFT_MouseEnter(object sender, EventArgs e) { picViewFFT.Focus(); }
        private void picViewFFT_MouseMove(object sender, MouseEventArgs e) { Audio.Pan(e); }
        private void picViewFFT_MouseUp(object sender, MouseEventArgs e) { Globals.MouseDownState = null; }
        private void picViewFFT_MouseWheel(object sender, MouseEventArgs e) { Audio.Zoom(e); }
        #endregion

        #region "Patients tab"
        private void tvPatients_AfterSelect(object sender, TreeViewEventArgs e) { Patients.Select_Node(e.Node); }

        private void tvPatients_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a recording (a child node) opens.
            if (e.Node.Parent != null) Files.Open_File((string)e.Node.Tag);
        }

        private void btNewPatient_Click(object sender, EventArgs e) { Patients.New_Patient(); }
        private void btSavePatient_Click(object sender, EventArgs e) { Patients.Save_Patient(); }
        #endregion

        #region "Tools, Preferences, About and Quit tabs"
        private void btToolsApply_Click(object sender, EventArgs e)
        {
            // Parameters are written before the display is redrawn.
            ADN.Write_Params();
            Audio.setDisplay();
        }

        private void btPrefOk_Click(object sender, EventArgs e) { Preferences.savePrefs(); }

        private void btPrefReload_Click(object sender, EventArgs e)
        {
            // Read_Params(false) reloads the parameters, and the property grid is refreshed so it
            // shows the reloaded values.
            ADN.Read_Params(false);
            pgPreferences.Refresh();
        }

        private void LkADN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { Process.Start(Globals.WEBSITE_URL); }
        private void btHelp_Click(object sender, EventArgs e) { Help.ShowHelp(this, Globals.HELP_CHM); }
        /// <summary>
        /// Close raises FormClosing (close the file, write parameters) and then FormClosed, which
        /// ends the application.
        /// </summary>
        private void btQuitOk_Click(object sender, EventArgs e) { Close(); }
        /// <summary>
        /// Cancel only returns to the View tab, and nothing is saved.
        /// </summary>
        private void btQuitCancel_Click(object sender, EventArgs e) { tabControl1.SelectedTab = tabView; }
        #endregion

        #region "Timers and printing"
        /// <summary>
        /// Each tick is forwarded to Audio.Timer_1S.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) { Audio.Timer_1S(); }

        private void timerREC_Tick(object sender, EventArgs e)
        {
            // While recording blinks, each tick swaps the record button between DarkRed and the
            // start button's colour.
            btRecord.BackColor = btRecord.BackColor == Color.DarkRed ? btStart.BackColor : Color.DarkRed;
        }

        private void timerOverload_Tick(object sender, EventArgs e)
        {
            // Clears both overload indicators and stops its own timer, so each start gives a
            // single delayed reset.
            rbOverload1.Checked = rbOverload2.Checked = false;
            timerOverload.Stop();
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) { Printing.Print_Pages(e); }
        #endregion
    }
}
