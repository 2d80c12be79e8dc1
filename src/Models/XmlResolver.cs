/*
 * A class whose only member, Load, has an empty body.
 */
using System.Xml.Serialization;
using NumericalMethods;

namespace MathRocks.Models
{
    public class XmlResolver
    {
        public void Load()
        {

        }
    }
}
