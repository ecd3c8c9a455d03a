using System.Reflection;
using System.Runtime.InteropServices;

// General information about the assembly. ADN.Get_Assembly reads each of these six attributes.
[assembly: AssemblyTitle("Main_namespace")]
[assembly: AssemblyDescription("Viewer and recorder for Doppler ultrasound audio")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Main_namespace")]
[assembly: AssemblyProduct("Main_namespace")]
[assembly: AssemblyCopyright("Copyright ©")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

// Languages.InitLanguage reads four version parts.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// The tests drive the program's internal Settings and Resources.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
