/*
 * Describes one input of a method, with every property mapped by XmlSerializer to an XML
 * attribute: title, description, width, type, default value, name and an Inverted flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using MathRocks.ViewModels;
using NumericalMethods;
using NumericalMethods.Equations;
using NumericalMethods.Distributions;
using System.Numerics;

namespace MathRocks.Models
{
    public class Parameter
    {
        [XmlAttribute]
        public string Title
        {
            get;
            set;
        }
        [XmlAttribute]
        public string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Width, Type and DefaultValue are kept as raw strings and are not parsed here.
        /// </summary>
        [XmlAttribute]
        public string Width
        {
            get;
            set;
        }
        [XmlAttribute]
        public string Type
        {
            get;
            set;
        }
        [XmlAttribute]
        public string DefaultValue
        {
            get;
            set;
        }
        /// <summary>
        /// EquationsSolver looks up parameters by this value ("fx", "a", "b") to decide whether to
        /// plot.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get;
            set;
        }
        [XmlAttribute]
        public bool Inverted
        {
            get;
            set;
        }
    }
}
