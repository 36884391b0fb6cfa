using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class AboutBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// The trial period: the program runs until this many days after the build date that is
        /// stored in its assembly.
        /// </summary>
        private const int iTRIAL_PERIOD_DAYS = 90;

        public AboutBox(string strHelpPath)
        {
            InitializeComponent();
            this.helpProviderAbout.HelpNamespace = strHelpPath;
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = "Version " + AssemblyVersion;
            this.labelLimitedHeader.Text = Properties.Resources.IDS_LIMITED_HEADER;
            this.labelLimitedVersion.Text = string.Format(Properties.Resources.IDS_LIMITED_VERSION, GetRunOutDateString());
        }

        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public static string AssemblyProduct
        {
            get { return Assembly.GetExecutingAssembly().GetName().Name; }
        }

        /// <summary>
        /// The last day the program runs: the build date written into the assembly by the build,
        /// plus the trial period.
        /// </summary>
        private static DateTime GetRunOutDate()
        {
            foreach (AssemblyMetadataAttribute attribute in Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyMetadataAttribute), false))
            {
                if (attribute.Key == "BuildDate")
                    return DateTime.ParseExact(attribute.Value, "yyyy-MM-dd", CultureInfo.InvariantCulture).AddDays(iTRIAL_PERIOD_DAYS);
            }
            // No build date: the period can't be placed, so it counts as run out.
            return DateTime.MinValue;
        }

        public static string GetRunOutDateString()
        {
            return GetRunOutDate().ToShortDateString();
        }

        public static bool IsDateRunOut()
        {
            return DateTime.Today > GetRunOutDate();
        }
    }
}
