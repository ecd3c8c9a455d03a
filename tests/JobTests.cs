/*
 * Checks the program's jobs end to end by driving the shared main form, App.Main, inside App.Run:
 * it clicks buttons, sets text boxes and settings, and reads back captions, tree nodes, chart
 * points and pixels. Patients and recordings come from App.PatientWithRecording, and dialogs are
 * caught by App.AnswerDialogs, whose returned texts the tests count and search. The form and
 * Settings.Default are shared by all tests, so every test that changes a unit, angle, level,
 * theme, language or panel puts it back, most of them in a finally block.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CSCore.Codecs;
using CustomTheme;
using Main_namespace;
using Main_namespace.Properties;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test a job of the program, through the shared frmMain.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Checks the start-up state: English captions, the dark theme's background, and the sample
        /// patient's first recording shown with image index 2. It then checks that Preferences
        /// opens its tab with the property grid bound to Settings.Default.
        /// </summary>
        [Fact]
        public void Start_ShowsCaptionsThemeAndPatients()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                Assert.Equal("View", f.butView.Text);
                Assert.Equal("Quit", f.butQuit.Text);
                Assert.Equal("version 1.0 build 0.0", f.LabelVersion.Text);
                Assert.Equal(Theme.Dark, frmMain.themeManager.ThemeStyle);
                Assert.Equal(Color.FromArgb(30, 30, 30), f.BackColor);
                TreeNode patient = f.tvPatients.Nodes.Cast<TreeNode>().Single(n => n.Text == "Start Patient");
                Assert.Equal("first.wav", patient.Nodes[0].Text);
                Assert.Equal(2, patient.Nodes[0].ImageIndex);
                f.butPreferences.PerformClick();
                Assert.Same(f.tabPreferences, f.tabControl1.SelectedTab);
                Assert.Same(Settings.Default, f.pgPreferences.SelectedObject);
            });
        }

        [Fact]
        public void Patient_SavedChosenAndRefusedWithoutName()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                // The asserts below show what this returns: a recording named tone.wav inside a
                // new patient folder that holds patient.ini, and whose tree node reads the name
                // followed by " Test".
                string file = App.PatientWithRecording("Martin");
                string folder = Path.GetDirectoryName(file);
                Assert.True(File.Exists(Path.Combine(folder, "patient.ini")));
                // The tree is rebuilt so that the new folder appears before its node is looked up.
                Patients.Update_Patient_Tree();
                TreeNode node = f.tvPatients.Nodes.Cast<TreeNode>().Single(n => n.Text == "Martin Test");
                Assert.Equal("tone.wav", node.Nodes[0].Text);

                // The form is emptied and the selection cleared first, so setting the node is a
                // real change and the values below can only have been loaded by that selection.
                Patients.New_Patient();
                f.tvPatients.SelectedNode = null;
                f.tvPatients.SelectedNode = node;
                Assert.Equal("Martin", Patients.Selected.sPatientName);
                Assert.Equal(new DateTime(1980, 5, 17), Patients.Selected.tPatientBirth);
                Assert.Equal("Martin", f.lbViewName.Text);
                Assert.Equal("1980-05-17", f.lbViewBirthday.Text);

                // The folder count is taken before saving a nameless patient, so the check proves
                // that the single "needs a name" dialog is all that happens and no folder is
                // created.
                int folders = Directory.GetDirectories(App.DataFolder).Length;
                Patients.New_Patient();
                Assert.Contains("needs a name", Assert.Single(App.AnswerDialogs(() => Patients.Save_Patient())));
                Assert.Equal(folders, Directory.GetDirectories(App.DataFolder).Length);
            });
        }

        [Fact]
        public void Recording_PlaysDrawsAndMeasures()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                string file = App.PatientWithRecording("Play", 3000, 1.5);
                Files.Open_File(file);
                Assert.True(f.btStart.Visible);
                // The position label shows elapsed and total time in whole minutes and seconds.
                Assert.Equal("00:00/00:01", f.lbPosition.Text);

                Audio.Capture(Audio.TOGGLE);   // returns at the end of the recording

                Assert.Equal("START", f.btStart.Text);
                Assert.EndsWith("/00:01", f.lbPosition.Text);
                Assert.True(f.chartEnvelope.Series[0].Points.Count > 1);
                // The tone draws a bright line at its height on the speed axis' scale: 3000 Hz of
                // MinimumFrequency up to MaximumFrequency.
                Bitmap image = (Bitmap)f.picViewFFT.Image;
                // The row is counted up from the bottom in proportion to the tone within the
                // frequency range; with an image 400 high and a range of 0 to 6000, this gives 400
                // - 400 * 3000 / 6000 = 200.
                int toneRow = image.Height - (int)(image.Height * (3000.0 - Settings.Default.MinimumFrequency) / (Settings.Default.MaximumFrequency - Settings.Default.MinimumFrequency));
                // Sums the brightness of the first 100 pixels of a row.
                Func<int, float> rowBrightness = y => Enumerable.Range(0, 100).Sum(x => image.GetPixel(x, y).GetBrightness());
                // The brightest of the seven rows from toneRow - 3 to toneRow + 3 must beat ten
                // times the row at a quarter of the height. The + 1 keeps the test meaningful when
                // that reference row is fully dark.
                Assert.True(Enumerable.Range(toneRow - 3, 7).Max(rowBrightness) > 10 * rowBrightness(image.Height / 4) + 1);

                // The image row is scaled to the picture box's own height, because the click is
                // given in control pixels; for example, row 200 of a 400-row image in a box 200
                // high becomes y = 100.
                MouseEventArgs toneClick = new MouseEventArgs(MouseButtons.Left, 1, 100, toneRow * f.picViewFFT.Height / image.Height, 0);
                Audio.Measure(toneClick);
                Assert.StartsWith("[1] ", Audio.stMeasures);
                // The measure reads "[n] value ...", so the second space-separated word is the
                // speed.
                double speed = double.Parse(Audio.stMeasures.Split(' ')[1]);

                // The unit saved in Preferences applies at once: the same point reads a hundredth
                // in m/s, and the measured speed's cyan text is as wide as it followed by "m/s".
                Settings.Default.Unit = "m/s";
                // The finally block puts back cm/s and saves it, so the other tests on the shared
                // settings see the usual unit even if an assert fails.
                try
                {
                    App.AnswerDialogs(() => Preferences.savePrefs());
                    Audio.Measure(toneClick);
                    // The same point in m/s must read a hundredth of the cm/s value. The allowance
                    // of ±0.06 is for the rounding of the shown figure.
                    Assert.InRange(double.Parse(Audio.stMeasures.Split(' ')[1]), speed / 100 - 0.06, speed / 100 + 0.06);
                    // A second click at a quarter of the height makes the measure that the
                    // text-width check below compares; it is still taken in m/s.
                    Audio.Measure(new MouseEventArgs(MouseButtons.Left, 1, 100, f.picViewFFT.Height / 4, 0));
                }
                finally
                {
                    Settings.Default.Unit = "cm/s";
                    App.AnswerDialogs(() => Preferences.savePrefs());
                }
                // Finds every column that has a cyan-like pixel (low red, high green, green close
                // to blue) in the 12 rows from top, and returns the span from the first such
                // column to the last. Enumerable.Last throws when no column matches, so finding no
                // text fails the test.
                Func<Bitmap, int, int> cyanWidth = (bitmap, top) =>
                {
                    int[] cyan = Enumerable.Range(0, bitmap.Width).Where(x => Enumerable.Range(top, 12).Any(y =>
                    {
                        Color c = bitmap.GetPixel(x, y);
                        return c.R < 60 && c.G > 100 && Math.Abs(c.G - c.B) < 30;
                    })).ToArray();
                    return cyan.Last() - cyan.First();
                };
                // A reference text of the same figure plus "m/s" is drawn in cyan Courier New 8 on
                // black. The shown text must be within one pixel of its width, which shows the
                // unit was drawn with the number.
                using (Bitmap label = new Bitmap(200, 20))
                using (Graphics g = Graphics.FromImage(label))
                using (Font font = new Font("Courier New", 8))
                {
                    g.Clear(Color.Black);
                    g.DrawString(Audio.stMeasures.Split(' ')[1] + "m/s", font, Brushes.Cyan, 0, 0);
                    Assert.InRange(cyanWidth((Bitmap)f.picViewFFT.Image, f.picViewFFT.Image.Height / 4 + 8), cyanWidth(label, 0) - 1, cyanWidth(label, 0) + 1);
                }

                // A quiet pulse of 72 beats a minute, played after the louder tone, reads about 72
                // BPM.
                App.WriteTone(file, 1500, 6, 0.005, 44100, 72);
                // Reopens the file after it has been rewritten with the quiet pulse, so the
                // capture below runs on the new sound.
                Files.Open_File(file);
                Audio.Capture(Audio.TOGGLE);
                string shown = f.chartEnvelope.Annotations["TEXT"].Text;
                // Takes the text before " BPM" and keeps its last word; for "... 72 BPM" that is
                // 72.
                double bpm = double.Parse(shown.Substring(0, shown.IndexOf(" BPM")).Split(' ').Last());
                Assert.InRange(bpm, 68, 76);
                // The stopped picture spans its whole width.
                image = (Bitmap)f.picViewFFT.Image;
                // A column 10 pixels from the right edge must have some brightness, which shows
                // the stopped picture was drawn all the way across.
                Assert.True(Enumerable.Range(0, image.Height).Sum(y => image.GetPixel(image.Width - 10, y).GetBrightness()) > 0);
            });
        }

        [Fact]
        public void Angle_SetsTheSpeedScale()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                try
                {
                    // Setting the text alone must write Settings.Default.Angle. The finally block
                    // puts back 60 for the other tests.
                    f.txtAngle.Text = "70";
                    Assert.Equal(70, Settings.Default.Angle);
                    // This is the Doppler relation v = f·c / (2·f0·cos θ), with f0 taken as the
                    // probe's leading number in MHz and the result multiplied by 100 for cm/s. For
                    // example, 10000 Hz, 1540 and a 4 MHz probe at 70° give 10000 · 1540 / (8e6 ·
                    // 0.342) · 100 ≈ 563.
                    double expected = Settings.Default.MaximumFrequency * Settings.Default.Velocity / (2e6 * int.Parse(Settings.Default.Probe.Split(' ')[0]) * Math.Cos(Math.PI * 70 / 180)) * 100;
                    Assert.Equal(expected, f.chartFFTscale.ChartAreas[0].AxisY2.Maximum, 6);
                    Assert.EndsWith("cm/s", f.chartFFTscale.ChartAreas[0].AxisY2.Title);
                }
                finally
                {
                    f.txtAngle.Text = "60";
                }
            });
        }

        [Fact]
        public void Notes_SavedBesideTheRecordingAndShown()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                string file = App.PatientWithRecording("Notes", 1000, 0.3);
                // The recording's date is its local write time, in any time zone.
                string zone = Environment.GetEnvironmentVariable("TZ");
                Environment.SetEnvironmentVariable("TZ", "Europe/Paris");
                TimeZoneInfo.ClearCachedData();
                try
                {
                    Files.Open_File(file);
                    DateTime written = File.GetLastWriteTime(file);
                    // The stored date keeps whole seconds only, so the write time is cut down to
                    // its second before comparing; 12:00:00.7 becomes 12:00:00.
                    Assert.Equal(written.AddTicks(-written.Ticks % TimeSpan.TicksPerSecond), Globals.openedFile.dDate);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TZ", zone);
                    TimeZoneInfo.ClearCachedData();
                }
                f.txtExamComment.Text = "first line\r\nspeed=12";
                // Saving must show exactly one dialog, saying the file has been updated.
                Assert.Contains("has been updated", Assert.Single(App.AnswerDialogs(() => Audio.Save_File())));

                // The comment, probe, duration and image size are read back from what the save
                // wrote for this file.
                Globals.Extra_Info_st extra = Files.GetFile_Extra(file);
                Assert.Equal("first line\r\nspeed=12", extra.sComment);
                Assert.Equal(Settings.Default.Probe, extra.Probe);
                Assert.Equal(Globals.openedFile.lDuration.ToString(), extra.Duration);
                Assert.Equal(Audio.imgWidth + "x" + Audio.imgHeight, extra.Width + "x" + extra.Height);

                // A readable file must open its info without any dialog.
                Assert.Empty(App.AnswerDialogs(() => Files.FileInfos(file)));
                Assert.Equal("tone.wav", f.lbFilename.Text);
                string duration = Globals.openedFile.lDuration.ToString();
                Assert.EndsWith("(" + duration + " s)", f.lbFileDuration.Text);
                Assert.StartsWith(Globals.openedFile.dDate.ToString("yyyy-MM-dd HH:mm"), f.lbFileDate.Text);
                // The comment comes back with a line break added at its end.
                Assert.Equal("first line\r\nspeed=12\r\n", f.txtFileComment.Text);

                // Opening applies the recording's own levels.
                File.WriteAllText(Path.ChangeExtension(file, ".data"), "[PARAMS]\nMaximumLevel=-10\nMinimumLevel=-80\n");
                Files.Open_File(file);
                Assert.Equal(-10, Settings.Default.MaximumLevel);
                Assert.Equal(-80, Settings.Default.MinimumLevel);
                // The levels are set back so the other tests see the usual range.
                Settings.Default.MaximumLevel = 0;
                Settings.Default.MinimumLevel = -90;

                // A .data without a duration shows the warning.
                File.WriteAllText(Path.ChangeExtension(file, ".data"), "[GENERAL]\nDuration=\n");
                // An empty Duration in [GENERAL] must give exactly one warning.
                Assert.Contains("could not be read", Assert.Single(App.AnswerDialogs(() => Files.FileInfos(file))));
            });
        }

        [Fact]
        public void LiveInput_CapturedAndRecorded()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                string tone = App.PatientWithRecording("Live", 2000, 1.0);
                // The capture input is pointed at the tone just recorded through this variable,
                // which is cleared again after the capture.
                Environment.SetEnvironmentVariable("CSCORE_STUB_CAPTURE", tone);
                // Debug bit 0x8000 allows live input on mains power.
                Settings.Default.Debug_Level = 0x8000;
                // The debug bit is written out only while the source button is clicked, then set
                // back to 0 and written again.
                ADN.Write_Params();
                f.btSource.PerformClick();
                Settings.Default.Debug_Level = 0;
                ADN.Write_Params();
                Assert.True(f.btStart.Visible);

                int ticks = 0;
                // A form timer's ticks come through the message loop, so they only fire while the
                // Start click lets messages run. At 100 ms a tick, recording starts at the third
                // tick and is switched off at the fifteenth, about 1.2 s later.
                using (Timer timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        ticks++;
                        if (ticks == 3) f.btRecord.PerformClick();   // REC
                        if (ticks == 15) f.btRecord.PerformClick();  // REC OFF: pauses the capture
                    };
                    timer.Start();
                    f.btStart.PerformClick();
                }
                // Stops the paused capture so that the recorded data is finished before it is
                // read.
                Audio.Capture(Audio.STOP);
                Environment.SetEnvironmentVariable("CSCORE_STUB_CAPTURE", null);

                Assert.Equal("RECORD", f.btRecord.Text);
                Assert.True(f.chartEnvelope.Series[0].Points.Count > 1);
                string copy = Path.Combine(Patients.Selected.sPatientPath, "live.wav");
                // The temporary recording is copied under a .wav name so the codec factory, which
                // chooses by file extension, can open it.
                File.Copy(Path.Combine(Patients.Selected.sPatientPath, "live.tmp"), copy);
                using (var recorded = CodecFactory.Instance.GetCodec(copy))
                {
                    Assert.True(recorded.Length > 22050);
                }
            });
        }

        [Fact]
        public void Report_RendersOnePage()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                string file = App.PatientWithRecording("Report", 1000, 0.3);
                Files.Open_File(file);
                // Mono's print controllers want an installed printer: the page the program prints
                // is drawn on a bitmap.
                PageSettings settings = f.printDocument1.DefaultPageSettings;
                // The report page is expected in landscape.
                Assert.True(settings.Bounds.Width > settings.Bounds.Height);
                using (Bitmap page = new Bitmap(settings.Bounds.Width, settings.Bounds.Height))
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    // The whole page is given as both the margin bounds and the page bounds.
                    PrintPageEventArgs e = new PrintPageEventArgs(g, settings.Bounds, settings.Bounds, settings);
                    Printing.Print_Pages(e);
                    // The report must fit on a single page, and the pixel at (100, 400) must have
                    // been drawn on.
                    Assert.False(e.HasMorePages);
                    Assert.NotEqual(Color.White.ToArgb(), page.GetPixel(100, 400).ToArgb());
                }
                // The document name ends with the patient's tree name followed by "_Report".
                Assert.EndsWith("Report Test_Report", f.printDocument1.DocumentName);
            });
        }

        [Fact]
        public void Preferences_SavedAndReloaded()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                // The chosen patient, not the last in the tree, stays chosen when saving rebuilds it.
                App.PatientWithRecording("Aaron");
                // Saving rebuilds the tree, so the chosen node must be a patient other than the
                // tree's last one.
                f.butPatients.PerformClick();
                f.tvPatients.SelectedNode = f.tvPatients.Nodes.Cast<TreeNode>().Single(n => n.Text == "Aaron Test");
                Settings.Default.Operator = "Dr Saved";
                // Saving shows exactly one dialog, and the chosen patient is then stored as
                // Last_patient and shown in the name box.
                Assert.Single(App.AnswerDialogs(() => Preferences.savePrefs()));
                Assert.Equal("Aaron Test", Settings.Default.Last_patient);
                Assert.Equal("Aaron", f.txtName.Text);
                // An unsaved change must be dropped by Reload in favour of the saved operator,
                // which the View page then shows.
                Settings.Default.Operator = "Dr Unsaved";
                f.butPreferences.PerformClick();
                f.btPrefReload.PerformClick();
                Assert.Equal("Dr Saved", Settings.Default.Operator);
                f.butView.PerformClick();
                Assert.Equal("Dr Saved", f.lbOperator.Text);
            });
        }

        [Fact]
        public void CustomTheme_ReadFromXml()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                // The Custom style with the program's own theme file must give that file's form
                // and button colours.
                Settings.Default.Theme_style = "Custom";
                Settings.Default.Theme_file = Globals.CUSTOM_THEME;
                App.AnswerDialogs(() => Preferences.savePrefs());
                Assert.Equal(Theme.Custom, frmMain.themeManager.ThemeStyle);
                Assert.Equal(ColorTranslator.FromHtml("#202830"), f.BackColor);
                Assert.Equal(ColorTranslator.FromHtml("#2F3F4F"), f.btOpen.BackColor);

                // A link label takes the LinkLabel section, and a panel's Tag of another type
                // than text does not stop the theming.
                string file = Path.Combine(App.DataFolder, "links.xml");
                // The file has a LinkLabel section and a Button section. The panel's Tag is an
                // integer, not text, and the theming must still reach the link label and the
                // button.
                File.WriteAllText(file, "<Theme><LinkLabel><LinkColor>#FF00FF</LinkColor></LinkLabel><Button><BackColor>#405060</BackColor></Button></Theme>");
                Panel tagged = new Panel { Tag = 1 };
                f.tabAbout.Controls.Add(tagged);
                try
                {
                    Settings.Default.Theme_file = file;
                    App.AnswerDialogs(() => Preferences.savePrefs());
                    Assert.Equal(ColorTranslator.FromHtml("#FF00FF"), f.LkADN.LinkColor);
                    Assert.Equal(ColorTranslator.FromHtml("#405060"), f.btHelp.BackColor);
                    // A file that is not well-formed changes nothing and stops nothing.
                    File.WriteAllText(file, "<Theme><Button>");
                    App.AnswerDialogs(() => Preferences.savePrefs());
                    Assert.Equal(ColorTranslator.FromHtml("#405060"), f.btHelp.BackColor);
                }
                finally
                {
                    // The panel and the theme file are put back even if an assert fails, so the
                    // other tests see the usual form.
                    f.tabAbout.Controls.Remove(tagged);
                    Settings.Default.Theme_file = Globals.CUSTOM_THEME;
                }

                // Going back to Dark must bring back its background.
                Settings.Default.Theme_style = "Dark";
                App.AnswerDialogs(() => Preferences.savePrefs());
                Assert.Equal(Color.FromArgb(30, 30, 30), f.BackColor);
            });
        }

        [Fact]
        public void French_Captions()
        {
            App.Run(() =>
            {
                frmMain f = App.Main;
                try
                {
                    // French captions must apply at once. The finally block switches back to
                    // en-US, and the last assert shows the English captions come back.
                    Languages.InitLanguage("fr-FR");
                    Assert.Equal("Quitter", f.butQuit.Text);
                    Assert.Equal("Annuler", f.btQuitCancel.Text);
                }
                finally
                {
                    Languages.InitLanguage("en-US");
                }
                Assert.Equal("Quit", f.butQuit.Text);
            });
        }
    }
}
