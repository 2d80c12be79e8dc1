namespace MathRocks.Resources
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed access to the localized string resources.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class AppResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal AppResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("MathRocks.Resources.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string About { get { return ResourceManager.GetString("About", resourceCulture); } }

        public static string AboutFull { get { return ResourceManager.GetString("AboutFull", resourceCulture); } }

        public static string AnErrorOccurs { get { return ResourceManager.GetString("AnErrorOccurs", resourceCulture); } }

        public static string ApplicationName { get { return ResourceManager.GetString("ApplicationName", resourceCulture); } }

        public static string AppName { get { return ResourceManager.GetString("AppName", resourceCulture); } }

        public static string AreYouSureYouWantToDelete { get { return ResourceManager.GetString("AreYouSureYouWantToDelete", resourceCulture); } }

        public static string Confirmation { get { return ResourceManager.GetString("Confirmation", resourceCulture); } }

        public static string Description { get { return ResourceManager.GetString("Description", resourceCulture); } }

        public static string Error { get { return ResourceManager.GetString("Error", resourceCulture); } }

        public static string Faq { get { return ResourceManager.GetString("Faq", resourceCulture); } }

        public static string FunctionalityNotEnabledInTrial { get { return ResourceManager.GetString("FunctionalityNotEnabledInTrial", resourceCulture); } }

        public static string PleaseCheckDouble { get { return ResourceManager.GetString("PleaseCheckDouble", resourceCulture); } }

        public static string PleaseCheckInt { get { return ResourceManager.GetString("PleaseCheckInt", resourceCulture); } }

        public static string PleaseRefer { get { return ResourceManager.GetString("PleaseRefer", resourceCulture); } }

        public static string Processing { get { return ResourceManager.GetString("Processing", resourceCulture); } }

        public static string Results { get { return ResourceManager.GetString("Results", resourceCulture); } }

        public static string SaveSettings { get { return ResourceManager.GetString("SaveSettings", resourceCulture); } }

        public static string SendFeedback { get { return ResourceManager.GetString("SendFeedback", resourceCulture); } }

        public static string Settings { get { return ResourceManager.GetString("Settings", resourceCulture); } }

        public static string SettingsWillTakeEffect { get { return ResourceManager.GetString("SettingsWillTakeEffect", resourceCulture); } }

        public static string Solve { get { return ResourceManager.GetString("Solve", resourceCulture); } }

        public static string SomethingWentWrong { get { return ResourceManager.GetString("SomethingWentWrong", resourceCulture); } }

        public static string SupportEmail { get { return ResourceManager.GetString("SupportEmail", resourceCulture); } }

        public static string TrialMode { get { return ResourceManager.GetString("TrialMode", resourceCulture); } }

        public static string ValueCantBeNull { get { return ResourceManager.GetString("ValueCantBeNull", resourceCulture); } }

        public static string Values { get { return ResourceManager.GetString("Values", resourceCulture); } }
    }
}
