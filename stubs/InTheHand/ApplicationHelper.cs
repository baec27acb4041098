// Stand-in for InTheHand.Windows.Forms.ApplicationHelper: product data and paths of the running
// program, read from its assembly attributes and location.
using System.IO;
using System.Reflection;

namespace InTheHand.Windows.Forms
{
    public static class ApplicationHelper
    {
        private static Assembly Program
        {
            get { return Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly(); }
        }

        private static T Attribute<T>() where T : System.Attribute
        {
            object[] found = Program.GetCustomAttributes(typeof(T), false);
            return found.Length > 0 ? (T)found[0] : null;
        }

        public static string ProductName
        {
            get
            {
                AssemblyProductAttribute a = Attribute<AssemblyProductAttribute>();
                return a != null ? a.Product : Program.GetName().Name;
            }
        }

        public static string ProductVersion
        {
            get
            {
                AssemblyInformationalVersionAttribute a = Attribute<AssemblyInformationalVersionAttribute>();
                return a != null ? a.InformationalVersion : Program.GetName().Version.ToString();
            }
        }

        public static string CompanyName
        {
            get
            {
                AssemblyCompanyAttribute a = Attribute<AssemblyCompanyAttribute>();
                return a != null ? a.Company : string.Empty;
            }
        }

        public static string ExecutablePath
        {
            get { return Program.Location; }
        }

        public static string StartupPath
        {
            get { return Path.GetDirectoryName(ExecutablePath); }
        }
    }
}
