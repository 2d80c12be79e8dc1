/*
 * Maps one XML Section element: a title attribute and its list of Method elements.
 */
using System.Xml.Serialization;

namespace MathRocks.Models
{
    [XmlType("Section")]
    public class Section
    {
        [XmlAttribute]
        public string Title { get; set; }

        [XmlArray()]
        [XmlArrayItem("Method")]
        public Method[] Methods { get; set; }
    }
}
