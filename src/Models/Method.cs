/*
 * Describes one numerical method as read from the methods XML: its attribute values, its parameter
 * list, and a display opacity that depends on trial state.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace MathRocks.Models
{
    public class Method
    {
        [XmlAttribute]
        public string Title { get; set;}

        [XmlAttribute]
        public string Id { get; set;}

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string WikiUrl { get; set; }

        [XmlAttribute]
        public bool EnabledInTrialMode { get; set; }

        public MathRocks.Section Section { get; set; }

        public double Opacity
        {
            get
            {
                // In trial mode, methods locked in trial draw at half opacity; all others are
                // fully opaque.
                return (!App.ViewModel.IsInTrialMode || EnabledInTrialMode) ? 1 : 0.5;
            }
        }

        [XmlArray]
        public List<Parameter> Parameters { get; set; }
    }
}
