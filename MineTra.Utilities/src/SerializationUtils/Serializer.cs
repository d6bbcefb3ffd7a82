using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MineTra.Utilities.SerializationUtils
{
    /// <summary>
    /// XML serialization of objects to and from files.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Reads an object of the type from the XML file.
        /// </summary>
        /// <param name="returnNullOnError">true: a failed read gives null instead of throwing.</param>
        /// <param name="useCanDeserializeToCheck">true: a file whose root does not fit the type gives null.</param>
        public static object DeserializeXml(Type type, string path, bool returnNullOnError, bool useCanDeserializeToCheck)
        {
            try
            {
                var serializer = new XmlSerializer(type);
                using (var stream = File.OpenRead(path))
                using (var reader = XmlReader.Create(stream))
                {
                    if (useCanDeserializeToCheck && !serializer.CanDeserialize(reader))
                        return null;
                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception) when (returnNullOnError)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the object as UTF-8 XML to the file, replacing it.
        /// </summary>
        public static void SerializeXml(object obj, string path)
        {
            var serializer = new XmlSerializer(obj.GetType());
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(false)))
            {
                serializer.Serialize(writer, obj);
            }
        }
    }
}
