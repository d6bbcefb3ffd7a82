/*
 * Maps an XML document with a configuration root and an appSettings element holding add entries,
 * each read as key and value attributes, for XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MineTra.Licensing
{
    [XmlRoot("configuration")]
    public class DistributorConfiguration
    {
        [XmlElement("appSettings")]
        public AppSettings AppSettings { get; set; }
    }
        

    
    public class AppSettings
    {
        /// <summary>
        /// Repeated add elements sit directly under appSettings, with no wrapping list element.
        /// </summary>
        [XmlElement("add")]
        public List<AddElement> Adds { get; set; }
    }

    public class AddElement
    {
        [XmlAttribute("key")]
        public string Key { get; set; }
        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
