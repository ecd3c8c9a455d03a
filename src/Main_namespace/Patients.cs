using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Main_namespace.Properties;

namespace Main_namespace
{
    /// <summary>
    /// The patients kept under the User_path folder: one folder a patient, holding its
    /// patient.ini and its recordings.
    /// </summary>
    public static class Patients
    {
        public struct Patient_st
        {
            public String sPatientName;
            public String sPatientFirstname;
            /// <summary>
            /// The patient's folder, without a trailing separator.
            /// </summary>
            public String sPatientPath;
            public String sPatientPhysician;
            public String sPatientNotes;
            public DateTime tPatientBirth;
            /// <summary>
            /// 0 for a recording played from file, 1 for live input (see Audio).
            /// </summary>
            public int intMode;
        }

        /// <summary>
        /// The chosen patient. sPatientName stays null until a patient is chosen, and every job of
        /// the View tab waits for it.
        /// </summary>
        public static Patient_st Selected;

        // Indexes in the tree's image list.
        private const int IMG_FOLDER = 0;
        private const int IMG_RAW = 1;
        private const int IMG_ANALYZED = 2;

        private static readonly frmMain _fMain = Globals.frmMain;
        // Set while Update_Patient_Tree rebuilds the tree: the selections that clearing it raises
        // choose no patient.
        private static bool _bRebuilding;

        public static void Init()
        {
            _fMain.tabPatients.Text = Globals.LgRM.GetString("FrmMain_Mn_04");
            _fMain.lbPatName.Text = Globals.LgRM.GetString("FrmPatient_01");
            _fMain.lbPatFirstname.Text = Globals.LgRM.GetString("FrmPatient_02");
            _fMain.lbPatBirthday.Text = Globals.LgRM.GetString("FrmPatient_17");
            _fMain.lbPatPhysician.Text = Globals.LgRM.GetString("FrmPatient_24");
            _fMain.lbPatNotes.Text = Globals.LgRM.GetString("FrmPatient_38");
            _fMain.btNewPatient.Text = Globals.LgRM.GetString("FrmPatient_03");
            _fMain.btSavePatient.Text = Globals.LgRM.GetString("FrmPatient_04");
            _fMain.imageList1.Images.Add(Resources.files_folder);
            _fMain.imageList1.Images.Add(Resources.files_raw);
            _fMain.imageList1.Images.Add(Resources.files_analyzed);
            Update_Patient_Tree();
        }

        /// <summary>
        /// One node a patient folder holding a patient.ini, with its recordings as children: the
        /// analyzed image where a ".data" file stands beside the recording.
        /// </summary>
        public static void Update_Patient_Tree()
        {
            if (!Directory.Exists(Settings.Default.User_path))
                Directory.CreateDirectory(Settings.Default.User_path);
            _bRebuilding = true;
            _fMain.tvPatients.BeginUpdate();
            _fMain.tvPatients.Nodes.Clear();
            foreach (string sFolder in Directory.GetDirectories(Settings.Default.User_path).OrderBy(f => f))
            {
                if (!File.Exists(Path.Combine(sFolder, Globals.PATIENT_FILENAME)))
                    continue;
                TreeNode node = _fMain.tvPatients.Nodes.Add(sFolder, Path.GetFileName(sFolder), IMG_FOLDER, IMG_FOLDER);
                node.Tag = sFolder;
                foreach (string sFile in Directory.GetFiles(sFolder).Where(f => Globals.mediaExtensions.Contains(Path.GetExtension(f).ToUpper())).OrderBy(f => f))
                {
                    int image = File.Exists(Path.ChangeExtension(sFile, ".data")) ? IMG_ANALYZED : IMG_RAW;
                    node.Nodes.Add(sFile, Path.GetFileName(sFile), image, image).Tag = sFile;
                }
            }
            _fMain.tvPatients.EndUpdate();
            _bRebuilding = false;
        }

        /// <summary>
        /// A patient node chooses that patient; a recording node chooses its patient and shows the
        /// recording's details.
        /// </summary>
        public static void Select_Node(TreeNode node)
        {
            if (_bRebuilding) return;
            if (node.Parent == null)
            {
                Load_Patient((string)node.Tag);
            }
            else
            {
                Load_Patient((string)node.Parent.Tag);
                Files.FileInfos((string)node.Tag);
            }
        }

        /// <summary>
        /// Reads the patient.ini of a folder into Selected and the patient fields, then updates
        /// the View tab. A folder without patient.ini is left alone.
        /// </summary>
        public static void Load_Patient(string sPath)
        {
            string sIni = Path.Combine(sPath, Globals.PATIENT_FILENAME);
            if (!File.Exists(sIni)) return;
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<string> notes = new List<string>();
            string section = "";
            foreach (string line in File.ReadAllLines(sIni))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.ToUpper();
                }
                else if (section == "[NOTES]")
                {
                    notes.Add(line);
                }
                else if (section == "[PATIENT]" && line.Contains("="))
                {
                    values[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                }
            }
            Selected.sPatientName = values.ContainsKey("Name") ? values["Name"] : "";
            Selected.sPatientFirstname = values.ContainsKey("Firstname") ? values["Firstname"] : "";
            Selected.sPatientPhysician = values.ContainsKey("Physician") ? values["Physician"] : "";
            Selected.sPatientNotes = string.Join("\r\n", notes);
            Selected.sPatientPath = Path.GetDirectoryName(sPath + "\\");
            DateTime.TryParseExact(values.ContainsKey("Birthday") ? values["Birthday"] : "", "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out Selected.tPatientBirth);
            Globals.bNew = false;

            _fMain.txtName.Text = Selected.sPatientName;
            _fMain.txtFirstname.Text = Selected.sPatientFirstname;
            _fMain.txtBirthday.Text = Selected.tPatientBirth == DateTime.MinValue ? "" : Selected.tPatientBirth.ToString("yyyy-MM-dd");
            _fMain.txtPhysician.Text = Selected.sPatientPhysician;
            _fMain.txtComments.Text = Selected.sPatientNotes;
            _fMain.lblAge.Text = Selected.tPatientBirth == DateTime.MinValue ? "" : string.Format(Globals.LgRM.GetString("FrmPatient_06"), Age(Selected.tPatientBirth));
            Settings.Default.Last_patient = Selected.sPatientName + " " + Selected.sPatientFirstname;
            View.patientViewUpdate();
        }

        private static int Age(DateTime birth)
        {
            int age = DateTime.Today.Year - birth.Year;
            return birth.Date > DateTime.Today.AddYears(-age) ? age - 1 : age;
        }

        /// <summary>
        /// Clears the fields for a patient that Save_Patient will write to a new folder.
        /// </summary>
        public static void New_Patient()
        {
            _fMain.txtName.Text = "";
            _fMain.txtFirstname.Text = "";
            _fMain.txtBirthday.Text = "";
            _fMain.txtPhysician.Text = "";
            _fMain.txtComments.Text = "";
            _fMain.lblAge.Text = "";
            Globals.bNew = true;
        }

        /// <summary>
        /// Writes patient.ini from the fields: into User_path\Name Firstname for a new patient,
        /// else into the chosen patient's folder. A patient without a name is refused.
        /// </summary>
        public static void Save_Patient()
        {
            string sName = _fMain.txtName.Text.Trim();
            if (sName == "")
            {
                CustomMessage.CustomMessageBox.Show(_fMain, Globals.LgRM.GetString("FrmPatient_05"), Globals.LgRM.GetString("Msg_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string sPath = Selected.sPatientPath;
            if (Globals.bNew || sPath == null)
            {
                sPath = Path.Combine(Settings.Default.User_path, (sName + " " + _fMain.txtFirstname.Text.Trim()).Trim());
                Directory.CreateDirectory(sPath);
            }
            DateTime.TryParse(_fMain.txtBirthday.Text, out DateTime tBirth);
            var lines = new List<string>();
            lines.Add("[PATIENT]");
            lines.Add("Name=" + sName);
            lines.Add("Firstname=" + _fMain.txtFirstname.Text.Trim());
            lines.Add("Birthday=" + (tBirth == DateTime.MinValue ? "" : tBirth.ToString("yyyy-MM-dd")));
            lines.Add("Physician=" + _fMain.txtPhysician.Text.Trim());
            lines.Add("[NOTES]");
            lines.Add(_fMain.txtComments.Text);
            File.WriteAllText(Path.Combine(sPath, Globals.PATIENT_FILENAME), string.Join("\r\n", lines));
            Update_Patient_Tree();
            Load_Patient(sPath);
        }
    }
}
