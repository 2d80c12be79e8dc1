namespace MathRocks.Models
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;
    using System.Xml.Linq;

    public class XmlManager<T> : IXmlManager
    {
        /// <summary>
        /// Serializes the object as XML into the given stream.
        /// </summary>
        /// <param name="streamObject">Stream the XML is written to.</param>
        /// <param name="objForSerialization">Object that will be
        /// serialized.</param>
        public void Serialize(Stream streamObject, Object objForSerialization)
        {
            // A null stream or a null object makes this a no-op, and nothing is written.
            if (objForSerialization == null || streamObject == null)
                return;

            // The serializer is built from the runtime type, so a derived type is written with its
            // own members.
            XmlSerializer serializer = new XmlSerializer(
                                    objForSerialization.GetType());

            serializer.Serialize(streamObject, objForSerialization);
        }

        /// <summary>
        /// Deserializes the object from the XML in the stream.
        /// </summary>
        /// <param name="streamObject">Stream holding the XML representation of the object.</param>
        /// <param name="serializedObjectType">Type of the serialized object.</param>
        /// <returns>The deserialized object, or null when the stream
        /// or the type is missing.</returns>
        public Object Deserialize(Stream streamObject, Type serializedObjectType)
        {
            // This returns null rather than throwing when either argument is missing.
            if (serializedObjectType == null || streamObject == null)
                return null;

            XmlSerializer serializer = new XmlSerializer(serializedObjectType);

            return serializer.Deserialize(streamObject);
        }

        /// <summary>
        /// Loads the XML file at the given path into the specific object.
        /// </summary>
        /// <param name="path">Path of the XML file.</param>
        /// <returns>XML Object</returns>
        public T Resolve(string path)
        {
            // load embedded xml using XDocument
            XDocument doc = XDocument.Load(path);

            //transform nodes to strings
            string methodsAsString = doc.ToString();

            // The loaded XDocument is turned back into text and wrapped in a UTF-8 stream, because
            // the XmlSerializer reads from a stream.
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(methodsAsString));
            return (T)Deserialize(stream, typeof(T));
        }
    }
}
