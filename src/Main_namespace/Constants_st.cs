/*
 * Gives the settings property grid its dropdown lists and path picker, and holds the application's
 * shared state. OptionConverter picks a fixed list of strings from the name of the property being
 * edited, so the grid shows a combobox limited to those values. FilteredFileNameEditor opens a
 * modal file dialog and returns either a full file path or, for a folder property, the chosen
 * directory ending in a backslash. Globals keeps constants, assembly details, the open recording's
 * file and report data, and the main form reference. Languages, Printing and Tools copy that form
 * reference into their own static fields when they initialize, so it has to be assigned before
 * they are first used.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;

namespace Main_namespace
{
    /// <summary>
    /// Lets a property grid offer a closed list of values for a string setting instead of free
    /// text.
    /// </summary>
    public class OptionConverter : StringConverter
    {
        /// <summary>
        /// Shared by every property using this converter and overwritten on each lookup. A property
        /// name not matched below gets whatever list was built last, or the initial one-element
        /// array holding null.
        /// </summary>
        public static String[] OptionStringArray = new String[1];
        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true; // true means show a combobox
        }
        public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;  // true will limit to list. false will show the list, and allow free-entry
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is chosen by the edited property's name, so renaming one of these settings
            // drops it into the unmatched case.
            switch(context.PropertyDescriptor.Name)
            {
                case "Theme_style":
                    OptionStringArray = new String[] { "Dark", "Custom" };
                    break;
                case "Language":
                    OptionStringArray = new String[] { "en-US", "fr-FR" };
                    break;
                case "ScalingStrategy":
                    OptionStringArray = new String[] { "Decibel","Linear","Sqrt"};
                    break;
                case "Unit":
                    OptionStringArray = new String[] { "cm/s","m/s"};
                    break;
                case "FFTsize":
                    // Sizes are powers of two from 32768 down to 64, kept as strings because the
                    // converter works on strings.
                    OptionStringArray = new String[] { "32768","16384","8192","4096","2048","1024","512","256","128","64" };
                    break;
                case "Probe":
                    // Uses the Globals.ProbeTypes array itself, so the grid lists exactly what
                    // Globals holds.
                    OptionStringArray = Globals.ProbeTypes;
                    break;
            }
            return new TypeConverter.StandardValuesCollection(OptionStringArray);
        }
    }

    /// <summary>
    /// Gives path settings a "..." button in the property grid that opens a file dialog; for
    /// User_path the dialog is used to pick a folder.
    /// </summary>
    public class FilteredFileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            bool isFolderBrowser = false;
            
            OpenFileDialog ofd = new OpenFileDialog();
            switch (context.PropertyDescriptor.Name)
            {
                case "Theme_file":
                    ofd.FileName = Path.GetFileName((String)value);   // only file name
                    break;
                case "User_path":
                    ofd.FileName = "Folder Selection";  //make it check only for directories
                    isFolderBrowser = true;
                    break;
            }
            try
            {
                // A value that is not a usable path makes GetDirectoryName throw. The error is
                // shown and the dialog still opens, just without that starting folder.
                ofd.InitialDirectory = Path.GetDirectoryName((String)value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Globals.frmMain, ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ofd.Filter = "All Files|*.*";
            ofd.Title = "Select File or Folder";

            //These lines are essential to fake that it's a directory
            ofd.ValidateNames = false;              //Bypass filename assertion
            ofd.CheckFileExists = false;            //Don't check for existing filename
            ofd.CheckPathExists = true;             // Only check existing paths.

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (isFolderBrowser)    // path only, we need to remove the file name
                {
                    // The dummy name is stripped back off, e.g. "C:\Data\Folder Selection" becomes
                    // "C:\Data\".
                    ofd.FileName = Path.GetDirectoryName(ofd.FileName) + "\\";
                }
                else
                {
                    ofd.FileName = Path.GetFullPath(ofd.FileName);  // full path with file name
                }
                return ofd.FileName;
            }
            // On cancel the base editor hands back the value it was given, leaving the setting
            // unchanged.
            return base.EditValue(context, provider, value);
        }
    }


    public static class Globals
    {
        //Application info
        public const String FILE_EXTENSION = "wav";
        public const String WEBSITE_URL = "https://sourceforge.net/u/telrenor/";

        /// <summary>
        /// Filled outside this file. Languages splits Version on dots and reads four parts, so it
        /// needs the form major.minor.build.revision.
        /// </summary>
        public struct Assembly_st
        {
            public String Title;
            public String Company;
            public String Version;
            public String Product;
            public String Trademark;
            public String Copyrights;
            public String Description;
        }
        public static Assembly_st AssemblyData;
        /// <summary>
        /// A relative folder name, not a full path.
        /// </summary>
        public static String DATA_FOLDER = "TelreNor\\Vascular Doppler";
        public const int SAMPLING_FREQUENCY = 512;
        /// <summary>
        /// The help file is looked up beside the executable, named after the assembly plus "
        /// en-US.chm", whatever language is active.
        /// </summary>
        public static String HELP_CHM = Application.StartupPath + "\\" + ( Assembly.GetExecutingAssembly().GetName().Name) + " en-US.chm";
        public static String CUSTOM_THEME = Application.StartupPath + "\\Theme.xml";

        public static String[] mediaExtensions = { ".WAV", ".MP3", ".OGG" };
        public const String PATIENT_FILENAME = "patient.ini";

        /// <summary>
        /// Also serves as the dropdown list for the Probe setting through OptionConverter.
        /// </summary>
        public static String[] ProbeTypes = { "12 MHz", "10 MHz", "8 MHz", "6 MHz", "4 MHz", "3 MHz", "2 MHz" };
        public static int[] ZoomSize = { 100, 250, 500, 1000, 2000 };

        public static MouseEventArgs MouseDownState;
        /// <summary>
        /// Languages, Printing and Tools copy this reference into their own static fields when they
        /// initialize.
        /// </summary>
        public static frmMain frmMain;
        public struct File_Info_st
        {
            public String sFile;
            public String sFilename;
            public String sPath;
            public long lFilesize;
            public long lEpoch;
            public DateTime dDate;
            public long lDuration;
            public bool bModified;
            public bool bIsDirty;
            public bool bAnalyzed;
        };
        /// <summary>
        /// Every field is text; printing reads sComment and checks it for null before using it.
        /// </summary>
        public struct Extra_Info_st
        {
            public String Name;
            public String Date;
            public String Epoch;
            public String Duration;
            public String Operator;
            public String Width;
            public String Height;
            public String FFTSize;
            public String XPointCount;
            public String Probe;
            public String Velocity;
            public String Angle;
            public String MaximumFrequency;
            public String MinimumFrequency;
            public String MaximumLevel;
            public String MinimumLevel;
            public String UseAverage;
            public String ScaleFactor;
            public String sComment;
        }
        /// <summary>
        /// One shared instance each for the open recording; the report printer reads
        /// openedFile.dDate and extraFile.sComment.
        /// </summary>
        public static File_Info_st openedFile;
        public static Extra_Info_st extraFile;

        //General global vars
        public static String sDestFilename = "";
        /// <summary>
        /// Unix epoch origin, created with an unspecified DateTimeKind.
        /// </summary>
        public static DateTime mdtIniUnixDate = new DateTime(1970, 1, 1, 0, 0, 0);
        public static Boolean bNew = false;
        public static Boolean bRestored = false;
        public static ResourceManager LgRM;
        public static Boolean bEsc = false;
    }
    
}
