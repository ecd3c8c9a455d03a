/*
 * Handles the files of a recording: opening goes through Audio.Select_File, and closing stops
 * capture and clears Globals.openedFile. GetFile_Info reads a file's size and times from disk. A
 * companion ".data" text file beside each recording holds [GENERAL], [PARAMS] and [COMMENT]
 * sections. Save_FileExtra writes that file from the current settings and form, GetFile_Extra
 * parses it back into an Extra_Info_st, and FileInfos fills the main form's file labels from it
 * through the Windows profile-file API.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Main_namespace.Properties;

namespace Main_namespace
{
    public static class Files
    {
        #region "Files"

        /// <summary>
        /// Returns a whole section as a byte buffer of entries, each ended by '\0'; with no CharSet
        /// given, the ANSI entry point is used.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);
        /// <summary>
        /// Reads one key's value, giving the default text when the key or section is missing.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder value, int size, string filePath);

        public static void Open_File(string filename)
        {
            Audio.Select_File(filename);
        } // Open_File()

        public static void Close_File()
        {
            Audio.Capture(Audio.STOP);
            // Clear data store
            Globals.openedFile.sFile = null;
            Globals.openedFile.sFilename = "";
            Globals.openedFile.bIsDirty = false;
            Globals.frmMain.toolStripStatusMessage.Text = "";

        } // Close_File()

        /// <summary>
        /// Captured once when Files is first initialized, so Globals.frmMain must already be set by
        /// then, and a later replacement of the form is not seen through this field.
        /// </summary>
        private static readonly frmMain _fMain = Globals.frmMain;

        /// <summary>
        /// Removes only the ".jpg" with the same base name in the same folder, so "rec\a.wav" gives
        /// "rec\a.jpg"; the named file itself and its ".data" file are left in place, and a missing
        /// image is not an error.
        /// </summary>
        public static void Delete(string sFileName)
        {
            String sJpg = Path.GetDirectoryName(sFileName) + "\\" + Path.GetFileNameWithoutExtension(sFileName);
            sJpg += ".jpg";
            if (File.Exists(sJpg))
            {
                File.Delete(sJpg);
            }

        }

        /// <summary>
        /// sFileName must name an existing file, since FileInfo.Length throws otherwise; FileInfos
        /// checks this before calling.
        /// </summary>
        public static Globals.File_Info_st GetFile_Info(string sFileName) // Filename Size Path Date Epock Duration
        {
            Globals.File_Info_st fileInfo = new Globals.File_Info_st();

            FileInfo fi = new FileInfo(sFileName);

            fileInfo.sFile = sFileName;
            fileInfo.sFilename = fi.Name;
            fileInfo.bIsDirty = false;
            fileInfo.bModified = false;
            fileInfo.bAnalyzed = false;
            fileInfo.lFilesize = fi.Length;
            // A zero-length file keeps its path, epoch and duration at their defaults.
            if (fi.Length != 0)
            {
                fileInfo.sFilename = fi.Name;
                fileInfo.sPath = fi.DirectoryName + "\\";
                fileInfo.lEpoch = ADN.GetUnixTimestamp(fi.LastWriteTime);
                // One unit per SAMPLING_FREQUENCY (512) bytes, with integer division: 1,024,000
                // bytes gives 2000 and 1000 bytes gives 1.
                fileInfo.lDuration = fi.Length / Globals.SAMPLING_FREQUENCY;
                fileInfo.dDate = fi.LastWriteTime;
            }
            // The returned date is always rebuilt from lEpoch through ADN.GetDate, replacing the
            // write time set above.
            fileInfo.dDate = ADN.GetDate(fileInfo.lEpoch, true);
            return (fileInfo);
        }

        public static Globals.Extra_Info_st GetFile_Extra(string sFileName, bool bGeneral = false)
        {
            // Section state: 0 before any header (lines there are ignored), 1 for [GENERAL], 2 for
            // [PARAMS] and 3 for [COMMENT], which once entered is never left.
            int id = 0;
            string[] ssplit = null;
            string value;
            Globals.Extra_Info_st extraInfo = new Globals.Extra_Info_st();

            // Every field starts empty, so a missing ".data" file or key yields "" rather than
            // null.
            extraInfo.Name = "";
            extraInfo.Date = "";
            extraInfo.Epoch = "";
            extraInfo.Duration = "";
            extraInfo.Operator = "";
            extraInfo.Width = "";
            extraInfo.Height = "";
            extraInfo.FFTSize = "";
            extraInfo.XPointCount = "";
            extraInfo.Probe = "";
            extraInfo.Velocity = "";
            extraInfo.Angle = "";
            extraInfo.MaximumFrequency = "";
            extraInfo.MinimumFrequency = "";
            extraInfo.MaximumLevel = "";
            extraInfo.MinimumLevel = "";
            extraInfo.ScaleFactor = "";
            extraInfo.UseAverage = "";
            extraInfo.sComment = "";
            var sDataInfo = Path.GetDirectoryName(sFileName) + "\\" + Path.GetFileNameWithoutExtension(sFileName) + ".data";
            if (File.Exists(sDataInfo))
            {
                // Splitting on '\n' leaves any '\r' of a Windows line ending on each line; the
                // next steps remove or keep it.
                string[] lines = File.ReadAllText(sDataInfo).Split('\n');
                foreach (var line in lines)
                {
                    ssplit = line.Split('=');
                    // A line without '=', and any line of the comment section, is taken whole.
                    // Elsewhere the value is all the text after the first '='.
                    value = (ssplit.Length > 1 && id != 3) ? line.Substring(ssplit[0].Length + 1) : line;
                    // In the comment, lines keep a Windows break: stored "a\r\nb" splits into
                    // "a\r" and "b", which become "a\r\n" and "b" and join back to "a\r\nb".
                    // Elsewhere the '\r' is dropped.
                    value = (id==3) ? value.Replace("\r","\r\n") : value.Replace("\r", "");
                    // [COMMENT] comes last, so its lines are never read as headers.
                    if (id != 3 && value == "[GENERAL]")
                    {
                        id = 1;
                        continue;
                    }
                    else if (id != 3 && value == "[PARAMS]")
                    {
                        id = 2;
                        continue;
                    }
                    else if (id != 3 && value == "[COMMENT]")
                    {
                        id=3;
                        continue;
                    }
                    // An empty line stops all reading. In the comment section a blank line still
                    // carries "\r\n", so it does not stop reading there. A key with an empty
                    // value, such as "Operator=", is read as empty and reading goes on.
                    if (string.IsNullOrEmpty(value))
                    {
                        if (ssplit.Length == 1) break;
                    }
                    else
                    {
                        // Any other bracketed line outside the comment is skipped, and id is
                        // left unchanged. Lines after it are still read as the previous section.
                        if(value.First()=='[' && id != 3)
                        {
                            continue;
                        }
                    }
                    switch (id)
                    {
                        case 1:
                            // Keys match exactly and case-sensitively; unknown keys are ignored,
                            // and a repeated key keeps its last value.
                            switch (ssplit[0])
                            {
                                case "Name":
                                    extraInfo.Name = value;
                                    break;
                                case "Date":
                                    extraInfo.Date = value;
                                    break;
                                case "Epoch":
                                    extraInfo.Epoch = value;
                                    break;
                                case "Duration":
                                    extraInfo.Duration = value;
                                    break;
                                case "Operator":
                                    extraInfo.Operator = value;
                                    break;
                                case "Width":
                                    extraInfo.Width = value;
                                    break;
                                case "Height":
                                    extraInfo.Height = value;
                                    break;
                            }
                            break;
                        case 2:
                            switch (ssplit[0])
                            {
                                case "FFTSize":
                                    extraInfo.FFTSize = value;
                                    break;
                                case "XPointCount":
                                    extraInfo.XPointCount = value;
                                    break;
                                case "Probe":
                                    extraInfo.Probe = value;
                                    break;
                                case "Velocity":
                                    extraInfo.Velocity = value;
                                    break;
                                case "Angle":
                                    extraInfo.Angle = value;
                                    break;
                                case "MaximumFrequency":
                                    extraInfo.MaximumFrequency = value;
                                    break;
                                case "MinimumFrequency":
                                    extraInfo.MinimumFrequency = value;
                                    break;
                                case "MaximumLevel":
                                    extraInfo.MaximumLevel = value;
                                    break;
                                case "MinimumLevel":
                                    extraInfo.MinimumLevel = value;
                                    break;
                                case "UseAverage":
                                    extraInfo.UseAverage = value;
                                    break;
                                case "ScaleFactor":
                                    extraInfo.ScaleFactor = value;
                                    break;
                            }
                            break;
                        case 3:
                            // Comment lines are appended in order with no separator added here;
                            // the line breaks come from the '\r' kept above.
                            extraInfo.sComment += value;
                            break;
                    }
                }
            }

            return (extraInfo);
        } // GetFile_Extra()

        /// <summary>
        /// Overwrites the ".data" file next to sFileName. Values come from the current settings and
        /// form, not from the file's earlier contents.
        /// </summary>
        public static void Save_FileExtra(string sFileName)
        {
            // Lines are written in the order GetFile_Extra expects; [COMMENT] must stay last,
            // because the reader treats everything after it as comment text.
            var lines = new List<string>();
            lines.Add("[GENERAL]");
            lines.Add("Name=" + Settings.Default.Last_patient);
            // This invariant "yyyy-MM-dd HH:mm:ss" form is the one FileInfos parses with
            // TryParseExact, so both must change together.
            lines.Add("Date=" + Globals.openedFile.dDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            lines.Add("Epoch=" + Globals.openedFile.lEpoch.ToString());
            lines.Add("Duration=" + Globals.openedFile.lDuration.ToString());
            lines.Add("Operator=" + _fMain.lbOperator.Text);
            lines.Add("Width=" + Audio.imgWidth);
            lines.Add("Height=" + Audio.imgHeight);
            lines.Add("[PARAMS]");
            lines.Add("Probe=" + Settings.Default.Probe);
            lines.Add("Velocity=" + Settings.Default.Velocity);
            lines.Add("Angle=" + Settings.Default.Angle);
            lines.Add("MaximumFrequency=" + Settings.Default.MaximumFrequency);
            lines.Add("MinimumFrequency=" + Settings.Default.MinimumFrequency);
            lines.Add("MaximumLevel=" + Settings.Default.MaximumLevel);
            lines.Add("MinimumLevel=" + Settings.Default.MinimumLevel);
            lines.Add("FFTSize=" + Settings.Default.FFTsize);
            lines.Add("UseAverage=" + Settings.Default.UseAverage);
            lines.Add("ScaleFactor=" + Settings.Default.ScaleFactor);
            lines.Add("XPointCount=" + Audio.XPointCount);
            lines.Add("[COMMENT]");
            // The comment box text is also kept in Globals.extraFile, so the in-memory record
            // matches what is written.
            Globals.extraFile.sComment = Globals.frmMain.txtExamComment.Text;
            lines.Add(Globals.extraFile.sComment);
            // Joined with '\n' and no trailing break; a multi-line comment keeps its own "\r\n"
            // pairs, which GetFile_Extra restores. Any existing file is replaced.
            File.WriteAllText(Path.GetDirectoryName(sFileName) + "\\" + Path.GetFileNameWithoutExtension(sFileName) + ".data", string.Join("\n", lines));
        } // Save_FileExtra()

        /// <summary>
        /// Fills the file panel of the main form; a path that doesn't exist leaves the panel as it
        /// was.
        /// </summary>
        public static void FileInfos(string sFileName)
        {
            if (!File.Exists(sFileName))
            {
                return;
            }
            Globals.File_Info_st gF = GetFile_Info(sFileName);
            // clear INFOS
            _fMain.lbFilename.Text = "";
            _fMain.lbFileDate.Text = "";
            _fMain.lbFileDuration.Text = "";
            _fMain.lbFileSize.Text = "";
            FileInfo fi = new FileInfo(sFileName);
            _fMain.lbFilename.Text = fi.Name;
            // The creation time is a fallback; when a ".data" file exists, its Date replaces it
            // below.
            _fMain.lbFileDate.Text = fi.CreationTime.ToString(Globals.LgRM.GetString("Date_14")); 
            _fMain.lbFileSize.Text = fi.Length.ToFriendly(2);
            
            // new data format in EXTENDED header
            string sDataInfo = sFileName.Replace(Path.GetExtension(sFileName), ".data");
            if (File.Exists(sDataInfo))
            {
                try
                {

                    StringBuilder builder = new StringBuilder("", 1024);
                    Int64 intDuration = 0;
                    // The bracketed sections and key=value lines are read here as an INI file; the
                    // builder is reused and overwritten by each read.
                    GetPrivateProfileString("GENERAL", "Duration", "\0", builder, 1024, sDataInfo);
                    // Duration must be a whole number; empty or non-numeric text makes
                    // Convert.ToInt32 throw, and the catch below then reports it, leaving the
                    // labels set so far in place.
                    intDuration = Convert.ToInt32(builder.ToString().Trim());
                    // For 3725 seconds this is a span of 1 h 2 min 5 s in the localized "Date_07"
                    // pattern followed by " (3,725 s)", with the group separator of the current
                    // culture.
                    _fMain.lbFileDuration.Text = TimeSpan.FromSeconds(intDuration).ToString(Globals.LgRM.GetString("Date_07")) + intDuration.ToString(" (#,0 s)");
                    GetPrivateProfileString("GENERAL", "Date", "\0", builder, 1024, sDataInfo);

                    // When the text doesn't match this exact form, dt is DateTime.MinValue and
                    // that is what the label shows.
                    DateTime.TryParseExact(builder.ToString(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt);
                    _fMain.lbFileDate.Text = dt.ToString(Globals.LgRM.GetString("Date_14")) + "   " + Globals.LgRM.GetString("FrmPatient_44");

                    // comment
                    byte[] array = new byte[1024];
                    // The section comes back as entries each ended by '\0', up to the 1024-byte
                    // buffer; the return value counts the bytes copied without the final
                    // terminator, so the decode below stops there.
                    int sizecomment = GetPrivateProfileSection("COMMENT", array, array.Length, sDataInfo);
                    // Each '\0' separator becomes a line break, so every entry shows on its own
                    // line of the comment box.
                    _fMain.txtFileComment.Text = System.Text.Encoding.UTF8.GetString(array, 0, sizecomment).Replace("\0", "\r\n");
                }
                catch (Exception ex)
                {
                    // The warning is informational; its OK/Cancel result is not used.
                    CustomMessage.CustomMessageBox.Show(_fMain, ex.Message + "\n" + Globals.LgRM.GetString("FrmPatient_43"), Globals.LgRM.GetString("Msg_Warning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }

            }
        } // FileInfos()

        #endregion
    } // class 'Files'
}
