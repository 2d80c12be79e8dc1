using System;
using System.IO;
using System.Xml.Serialization;

namespace MathRocks.Models
{
    /// <summary>
    /// Defines a service that provides methods for dealing with XML document deserialization and serialization.
    /// </summary>
    public interface IXmlManager
    {
        /// <summary>
        /// Serializes the specific object to the stream object.
        /// </summary>
        /// <param name="streamObject">The stream object.</param>
        /// <param name="objForSerialization">The serializable object.</param>
        void Serialize(Stream streamObject, object objForSerialization);

        /// <summary>
        /// Deserialize the document represented by the stream object.
        /// </summary>
        /// <param name="streamObject">The stream object.</param>
        /// <param name="serializedObjectType">Type of the serialized object.</param>
        /// <returns>The result object.</returns>
        object Deserialize(Stream streamObject, Type serializedObjectType);
    }
}
