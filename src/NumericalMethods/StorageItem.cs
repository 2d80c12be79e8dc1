/*
 * A stored snapshot of one calculation: inputs A to E, N, Fx, Fx1 and Y0, the section and method
 * indexes, an optional custom name, when it was added, and the Guid Id that Storage uses for
 * lookup. Name, Description and DateAddedFormatted are computed for display.
 */
using System;
using System.Xml.Serialization;

namespace NumericalMethods
{
    public class StorageItem
    {
        /// <summary>
        /// Read-only, so XmlSerializer leaves it out of items.xml. It throws if Category is null.
        /// </summary>
        public string Name
        {
            get
            {
                return Category.Title;
            }
        }

        public double A
        {
            get;
            set;
        }
        public double B
        {
            get;
            set;
        }
        public double C
        {
            get;
            set;
        }
        public double D
        {
            get;
            set;
        }
        public double E
        {
            get;
            set;
        }
        public int N
        {
            get;
            set;
        }
        public string Fx
        {
            get;
            set;
        }
        public string Fx1
        {
            get;
            set;
        }
        public double Y0
        {
            get;
            set;
        }
        public MathRocks.Section Category
        {
            get;
            set;
        }
        public string Description
        {
            get
            {
                // Gives the expression, or empty text when Fx is null.
                return (Fx ?? string.Empty);
            }
        }
        public int MethodIndex
        {
            get;
            set;
        }
        public int SectionIndex
        {
            get;
            set;
        }
        public string CustomName
        {
            get;
            set;
        }
        public DateTime DateAdded
        {
            get;
            set;
        }
        public string DateAddedFormatted
        {
            get
            {
                // Joins the current culture's long date and short time formats with a space.
                return DateAdded.ToLongDateString() + " " + DateAdded.ToShortTimeString();
            }
        }
        public Guid Id
        {
            get;
            set;
        }
    }
}
