/*
 * Derives client-specific strings at run time from the executing assembly: its name selects a
 * resource subfolder and a program name, and its product attribute and version number give the
 * product label and a zero-padded version. Every property reads assembly metadata on each call.
 */
using System.Reflection;

namespace SensoWin.Utilities
{
    public static class ClientConfiguration
    {
        /// <summary>
        /// Maps each of three known assembly names to a resource subfolder path that begins with a
        /// backslash. Any other name yields an empty string.
        /// </summary>
        public static string ClientResourcesPath
        {
            get
            {
                string assembly = Assembly.GetExecutingAssembly().GetName().Name;
                
                switch (assembly)
                {
                    case "SensoWin":
                        return "\\Resource files\\Seldelio";

                    case "PPC-Analyze":
                        return "\\Resource files\\Telvitix";
                        
                    case "HPMComm":
                        return "\\Resource files\\Brivato";


                    default:
                        return string.Empty;

                }
            }
        }


        /// <summary>
        /// Die ClientName ist der Name des Programms, sie wird beispielsweise für die Versionsinformationen benötigt
        /// Sie entspricht nicht der Produktbezeichnung ClientNameVersion
        /// </summary>
        public static string ClientName
        {
            get
            {
                string Assembly = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

                switch (Assembly)
                {
                    case "SensoWin":
                        return "SensoWin";

                    case "PPC-Analyze":
                        return "PPC-Analyze";

                    case "HPMComm":
                        return "HPMComm";

                    default:
                        return string.Empty;

                }
            }
        }

        /// <summary>
        /// Expects the assembly to carry an AssemblyProductAttribute; without one, attributes[0]
        /// throws.
        /// </summary>
        public static string ClientNameVersion
        {
            get
            {                
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                AssemblyProductAttribute attribute = (AssemblyProductAttribute)attributes[0];
                return attribute.Product;
            }
        }

        public static string ClientSWVersion
        {
            get
            {
                string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                string[] SplittedVersion = version.Split('.');

                string major = int.Parse(SplittedVersion[0]).ToString("00");
                string minor = int.Parse(SplittedVersion[1]).ToString("00");
                string patch = int.Parse(SplittedVersion[2]).ToString("00");

                return major + "." + minor + "." + patch;
            }
        }

    }
}
