using System;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;

namespace MathRocks.Models
{
    /// <summary>
    /// Root of the embedded catalogue: a Methods element holding Section elements.
    /// </summary>
    [XmlRoot("Methods")]
    public class XmlHelper
    {
        [XmlArray("Section")]
        [XmlArrayItem("Method")]
        public Section[] Sections { get; set; }
    }

    /// <summary>
    /// Catalogue loaded once, on first use of the type, and shared by all callers.
    /// </summary>
    public class XmlResolverSingleton
    {
        private static readonly XmlHelper instance = Load();

        public static Section[] Instance
        {
            get
            {
                return instance.Sections;
            }
        }

        private static XmlHelper Load()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(XmlHelper));
            XmlHelper helper;

            Assembly asm = Assembly.GetExecutingAssembly();
            // Resource names are prefixed with the assembly's short name, e.g.
            // "MathRocks.Content.Methods.xml".
            var assemblyName = asm.FullName.Split(',')[0];
            Stream stream = asm.GetManifestResourceStream(assemblyName + "." + "Content.Methods.xml");
            // A missing resource gives a null stream and deserialization fails inside the type
            // initializer.
            helper = serializer.Deserialize(stream) as XmlHelper;

            return helper;
        }
    }
}
