using System;
using System.IO;
using System.Windows.Forms;
using System.Media;
using static Main_namespace.ADN;
using static Main_namespace.Globals;
namespace Main_namespace
{
    // Assorted Utility Methods
    public static class ADN
    {
        #region "Display Controlers"
        /// <summary>
        /// Get the project information from the assembly
        /// </summary>
        public static void Get_Assembly()
        {
            System.Reflection.Assembly assemblyInfo = System.Reflection.Assembly.GetExecutingAssembly();

            System.Reflection.AssemblyTitleAttribute assemblyTitle = (System.Reflection.AssemblyTitleAttribute)assemblyInfo.GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false)[0];
            if (assemblyTitle != null)
                Globals.AssemblyData.Title = assemblyTitle.Title;

            System.Reflection.AssemblyCompanyAttribute assemblyCompany = (System.Reflection.AssemblyCompanyAttribute)assemblyInfo.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false)[0];
            if (assemblyCompany != null)
                Globals.AssemblyData.Company = assemblyCompany.Company;

            System.Reflection.AssemblyProductAttribute assemblyProduct = (System.Reflection.AssemblyProductAttribute)assemblyInfo.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0];
            if (assemblyProduct != null)
                Globals.AssemblyData.Product = assemblyProduct.Product;

            System.Reflection.AssemblyTrademarkAttribute assemblyTrademark = (System.Reflection.AssemblyTrademarkAttribute)assemblyInfo.GetCustomAttributes(typeof(System.Reflection.AssemblyTrademarkAttribute), false)[0];
            if (assemblyTrademark != null)
                Globals.AssemblyData.Trademark = assemblyTrademark.Trademark;

            System.Reflection.AssemblyCopyrightAttribute assemblyCopyright = (System.Reflection.AssemblyCopyrightAttribute)assemblyInfo.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0];
            if (assemblyCopyright != null)
                Globals.AssemblyData.Copyrights = assemblyCopyright.Copyright;

            System.Reflection.AssemblyDescriptionAttribute assemblyDescription = (System.Reflection.AssemblyDescriptionAttribute)assemblyInfo.GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false)[0];
            if (assemblyDescription != null)
                Globals.AssemblyData.Description = assemblyDescription.Description;

            // Get the assembly version
            Globals.AssemblyData.Version = assemblyInfo.GetName().Version.ToString();

        }

        /// <summary>
        /// Read parameters from the application default config file.
        /// </summary>
        /// <param name="bDefault"> Set TRUE to load default, or FALSE to use saved options</param>
        public static bool Read_Params(bool bDefault)
        {
            // An empty User_path is treated like a first run and replaced by the defaults.
            if (bDefault || Properties.Settings.Default.User_path == "")
            {
                Properties.Settings.Default.Reset();
                Properties.Settings.Default.User_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Globals.DATA_FOLDER + "\\";
                Properties.Settings.Default.Theme_file = Globals.CUSTOM_THEME;
                // The defaults are saved at once, so the next start finds a non-empty path and
                // reloads it.
                Write_Params();
            }
            else
            { Properties.Settings.Default.Reload(); }
            // This returns the argument, so it is false even when an empty User_path forced the
            // defaults.
            return bDefault;
        }

        /// <summary>
        /// Save parameters to the default application config file.
        /// </summary>
        public static void Write_Params()
        {
            // Tabs and line breaks are removed first because Path.GetDirectoryName throws on such
            // characters in the .NET Framework.
            string local = Main_namespace.Properties.Settings.Default.User_path.Replace("\t", "").Replace("\r", "").Replace("\n", "");

            if (!(string.IsNullOrEmpty(local)))
            {
                // GetDirectoryName of the path plus a separator keeps the full folder without a
                // trailing separator, so "C:\Data" and "C:\Data\" are both saved as "C:\Data".
                Main_namespace.Properties.Settings.Default.User_path = Path.GetDirectoryName(local + "\\");
            }

            string style = Main_namespace.Properties.Settings.Default.Theme_file.Replace("\t", "").Replace("\r", "").Replace("\n", "");

            if (!String.IsNullOrEmpty(style))
            {
                // The theme value goes through the same step, so "C:\x\a.css" stays "C:\x\a.css".
                // An empty value is saved as it is.
                Properties.Settings.Default.Theme_file = Path.GetDirectoryName((style + "\\"));
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Check if a form is opened
        /// </summary>
        /// <param name="stName"> Form name without extension</param>
        public static bool isLoaded(string stName)
        {
            foreach (Form frmCurrent in Application.OpenForms)
                if (frmCurrent.GetType().Name == stName)
                    return true;
            return false;
        }

        /// <summary>
        /// Convert a "UnixTimestamp" to a common C# date type
        /// </summary>
        /// <param name="TimestampToConvert"> long type "UnixTimestamp"</param>
        /// <param name="Local"> Convert to local date</param>
        public static DateTime GetDate(long TimestampToConvert, bool Local)
        {
            // For example, 86400 gives mdtIniUnixDate plus one day.
            if (!Local)
                return Globals.mdtIniUnixDate.AddSeconds(TimestampToConvert);
            else
                return Globals.mdtIniUnixDate.AddSeconds(TimestampToConvert).ToLocalTime();
        }

        /// <summary>
        /// Convert a date to a "UnixTimestamp"
        /// </summary>
        /// <param name="DateToConvert">DateTime.Now</param>
        public static long GetUnixTimestamp(DateTime DateToConvert)
        {
            // The copy drops milliseconds, so 12:00:00.900 counts as 12:00:00, and is taken to UTC
            // (a local or unspecified date is read as local time), as GetDate expects.
            DateTime dtDate = new DateTime(DateToConvert.Year, DateToConvert.Month, DateToConvert.Day, DateToConvert.Hour, DateToConvert.Minute, DateToConvert.Second, DateToConvert.Kind).ToUniversalTime();
            return Convert.ToInt64((dtDate.Subtract(Globals.mdtIniUnixDate)).TotalSeconds);
        }
        #endregion
    }
}
