namespace MathRocks.Models
{
    using System.Collections.Generic;

    public static class XmlResolverSingleton
    {
        /// <summary>
        /// The list is loaded on first access. Assigning null forces a reload on the next read.
        /// </summary>
        public static List<Section> _instance;

        public static List<Section> Instance
        {
            get
            {
                if (_instance == null)
                {
                    SettingsManager sm = new SettingsManager();
                    // en-US reads Methods.xml. Any other culture, for example de-DE, reads
                    // Methods.de-DE.xml, and that file must exist.
                    var file = sm.CurrentCulture == "en-US" ? "Methods.xml" : string.Format("Methods.{0}.xml", sm.CurrentCulture);
                    _instance = new XmlManager<List<Section>>().Resolve(file);
                }
                return _instance;
            }
            set { _instance = value; }
        }
    }
}
