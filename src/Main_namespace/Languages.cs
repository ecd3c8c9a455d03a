//System
using System;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;

//Main namespace
using Main_namespace.Properties;
using System.Windows.Forms;

namespace Main_namespace
{
    /// <summary>
    /// Loads the language resources and applies the chosen culture and localized texts to the main
    /// form. Tools.Init and printing read Globals.LgRM afterwards, so this has to run before them.
    /// </summary>
    public static class Languages
    {
        /// <summary>
        /// Captured once when this class initializes, so Globals.frmMain must already be set.
        /// </summary>
        private static readonly frmMain _fMain = Globals.frmMain;

        public static void InitLanguage(String sLg)
        {
            Globals.LgRM = new ResourceManager("Main_namespace.languages.lang", Assembly.GetExecutingAssembly());

            //Change language
            switch (sLg)
            {
                // Only these three codes replace the saved setting; any other value falls through,
                // and the previously saved language is applied.
                case "fr-FR":
                case "en-US":
                case "zh-TW":
                    Settings.Default.Language = sLg;
                    break;
                default:
                    break;
            }
            //apply languages
            CultureInfo ci = new CultureInfo(Settings.Default.Language);
            // Setting the UI culture before the GetString calls below makes the resource manager
            // return strings for that language, falling back to the neutral resources where one is
            // missing.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;

            //FrmMain labels==================
            //Init
            _fMain.toolStripStatusMessage.Text = "";
            _fMain.toolStripStatusMode.Text = "";

            //menu buttons
            _fMain.butView.Text = Globals.LgRM.GetString("FrmMain_Mn_01");
            _fMain.butPatients.Text = Globals.LgRM.GetString("FrmMain_Mn_04");
            _fMain.butTools.Text = Globals.LgRM.GetString("FrmMain_Mn_08");
            _fMain.butPreferences.Text = Globals.LgRM.GetString("FrmMain_Mn_09");
            _fMain.butAbout.Text = Globals.LgRM.GetString("FrmMain_Mn_10");
            _fMain.butQuit.Text = Globals.LgRM.GetString("FrmMain_Mn_07");
            _fMain.lbQuit.Text = Globals.LgRM.GetString("FrmMain_Mn_18");

            //butQuitOk/Cancel
            _fMain.btQuitOk.Text = Globals.LgRM.GetString("stOK");
            _fMain.btQuitCancel.Text = Globals.LgRM.GetString("stCancel");

            //help Button
            _fMain.btHelp.Text = Globals.LgRM.GetString("FrmMain_Mn_16");

            String[] _fullversion = Globals.AssemblyData.Version.Split('.');

            //about tab
            _fMain.tabAbout.Text = Globals.LgRM.GetString("FrmAbout_01");
            _fMain.LbWeb.Text = Globals.LgRM.GetString("FrmAbout_02");
            _fMain.LkADN.Text = Globals.LgRM.GetString("FrmAbout_03");
            _fMain.LabelProductName.Text = Globals.AssemblyData.Title;
            _fMain.LabelCopyright.Text = Globals.AssemblyData.Copyrights + "-" + DateTime.Now.Year;
            _fMain.LabelVersion.Text = "version " + _fullversion[0] + "." + _fullversion[1] + " build " + _fullversion[2] + "." + _fullversion[3];
            _fMain.txtDescription.Text = Globals.LgRM.GetString("StDESCRIPTION") + "\r\n\r\n" + Globals.LgRM.GetString("StWARNING");
        }
    }
}
