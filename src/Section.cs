/*
 * Shape of one section as deserialized from XML: Page, Title and Description are attributes, and
 * Methods is a nested array that Equation indexes by methodIndex.
 */
namespace MathRocks
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using MathRocks.Models;

    public class Section
    {
        [XmlAttribute]
        public string Page { get; set; }
        [XmlArray] 
        public List<Method> Methods { get; set; }
        [XmlAttribute] 
        public string Title { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
    }
}
