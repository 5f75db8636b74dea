/*
 * Serializes a config with XmlSerializer for its runtime type, so a subclass such as ServerConfig
 * writes its own properties; Load is static, needs the type passed in, and callers cast its
 * result.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace HiUpdateTools.Core
{
    /// <summary>
    /// Saves and loads a config as XML. ToXml gives the same text that Save writes.
    /// </summary>
    public class XmlSerializationBase
    {
        public void Save(string fileName)
        {
            File.WriteAllText(fileName, ToXml());
        }

        public string ToXml()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The encoder writes no byte-order mark, so the text starts directly with the XML
                // declaration.
                using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings() { Encoding = new UTF8Encoding(false), Indent = true }))
                {
                    new XmlSerializer(GetType()).Serialize(writer, this);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static object Load(string fileName, Type type)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                return new XmlSerializer(type).Deserialize(stream);
            }
        }
    }
}
