/*
 * Shows the user-scoped application settings in the main form's property grid and applies edited
 * settings to the rest of the program. Init localizes the panel and filters the grid; savePrefs
 * pushes the stored values to the parameters, audio display, theme and patient tree, then confirms
 * with a message box.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Configuration;
using System.Windows.Forms;
using System.ComponentModel;
using CustomTheme;
using PortableSettings;
using Main_namespace.Properties;

namespace Main_namespace
{
    public static class Preferences
    {
        /// <summary>
        /// Read once when the class is initialized, so Globals.frmMain must be set before this
        /// class is first used.
        /// </summary>
        private static frmMain _fMain = Globals.frmMain;

        public static void Init()
        {
            _fMain.btPrefOk.Text = Globals.LgRM.GetString("FrmPref_01");
            _fMain.btPrefReload.Text = Globals.LgRM.GetString("FrmPref_02");
            _fMain.lbWarning.Text = Globals.LgRM.GetString("FrmPref_03");

            UserScopedSettingAttribute objUserScopedAttribute = new UserScopedSettingAttribute();

            AttributeCollection objCustomAttributes = new AttributeCollection(new UserScopedSettingAttribute[] { objUserScopedAttribute });

            _fMain.pgPreferences.SelectedObject = Settings.Default;
            // Lists only properties marked with UserScopedSettingAttribute, which keeps
            // application-scoped settings out of the grid.
            _fMain.pgPreferences.BrowsableAttributes = objCustomAttributes;
            _fMain.pgPreferences.PropertySort = PropertySort.Categorized;
        }

        public static void fixTheme()
        {
            _fMain.lbWarning.ForeColor = System.Drawing.Color.Red;
        }

        public static void savePrefs()
        {
            ADN.Write_Params();
            Audio.setDisplay();
            // Enum.Parse throws if the stored string names no Theme member; style and file must
            // both be set before setTheme applies them.
            frmMain.themeManager.ThemeStyle = (Theme) Enum.Parse(typeof(Theme), Settings.Default.Theme_style);
            frmMain.themeManager.ThemeFile = Settings.Default.Theme_file;
            frmMain.themeManager.setTheme();
            _fMain.Fix_Theme();
            Patients.Update_Patient_Tree();

            CustomMessage.CustomMessageBox.Show(_fMain,
                            Globals.LgRM.GetString("FrmPref_05"),                  // Text
                            Globals.LgRM.GetString("FrmPref_04"),                  // Caption
                            MessageBoxButtons.OK,      // Buttons 
                            MessageBoxIcon.Information); //Icons
        }

    }

}
