/*
 * Loads the method sections once from an XML file chosen by the current culture and caches them in
 * a static list. XmlHelper maps a root element named Methods that holds Section arrays.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;

namespace MathRocks.Models
{
    [XmlRoot("Methods")]
    public class XmlHelper
    {
        [XmlArray("Section")]
        [XmlArrayItem("Method")]
        public Section[] Sections { get; set; }
    }

    public static class XmlResolverSingleton
    {
        public static List<MathRocks.Section> _instance;

        public static List<MathRocks.Section> Instance
        {
            get
            {
                if (_instance == null)
                {
                    SettingsManager sm = new SettingsManager();
                    // en-US reads Methods.xml; any other culture, e.g. es-ES, reads
                    // Methods.es-ES.xml.
                    var file = sm.CurrentCulture == "en-US" ? "Methods.xml" : string.Format("Methods.{0}.xml", sm.CurrentCulture);
                    _instance = new XmlManager<List<MathRocks.Section>>().Resolve(file);
                }
                return _instance;
            }
            // Setting null makes the next read load the file again.
            set { _instance = value; }
        }
    }
}
