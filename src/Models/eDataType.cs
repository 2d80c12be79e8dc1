/*
 * Data type codes 0 to 5, serialized under the same XML namespace that SettingsManager uses.
 */
using System;
using System.Xml.Serialization;

namespace MathRocks.Models
{
    [XmlType(Namespace = "http://www.settings-schemas.example/schemas")]
    public enum eDataType
    {
        Boolean = 0,
        DateTime = 1,
        Decimal = 2,
        Integer = 3,
        StringArray = 4,
        String = 5
    }
}
