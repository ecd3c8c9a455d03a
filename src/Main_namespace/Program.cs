/*
 * Starts the program as a single Windows Forms instance that uses a portable settings provider.
 * Main installs the provider and visual styles, then runs SingleInstanceController, which loads
 * parameters, shows a splash and builds the main form; later launches pass their command lines to
 * the running form.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using PortableSettings;
using Main_namespace.Properties;


namespace Main_namespace
{
    internal sealed class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ApplicationSettingsBase[] appSettings = new ApplicationSettingsBase[]{
                Settings.Default
            };
            // Done first so every later read of Settings.Default goes through the portable
            // provider.
            PortableSettingsProvider.ApplyProvider(appSettings);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SingleInstanceController controller = new SingleInstanceController();
            controller.Run(args);
        }
    }


    public class SingleInstanceController : WindowsFormsApplicationBase
    {
        public SingleInstanceController()
        {
            this.IsSingleInstance = true;
            this.StartupNextInstance += this_StartupNextInstance;
        }

        void this_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            if (ReferenceEquals(MainForm.GetType(), typeof(frmMain)))
            {
                Globals.frmMain.NewArgumentsReceived(e.CommandLine.ToArray());
            };
        }

        protected override void OnCreateMainForm()
        {
            ADN.Get_Assembly();

            // Whether Shift is held at startup is passed to Read_Params as its flag.
            Globals.bRestored = ADN.Read_Params(Control.ModifierKeys == Keys.Shift);

            frmSplash fSplash = new frmSplash();
            fSplash.Show();
            // DoEvents lets the splash screen paint before the main form is constructed.
            System.Windows.Forms.Application.DoEvents();

            MainForm = Globals.frmMain = new frmMain(); //loads &Shows be frmMain
        }
    }
}
