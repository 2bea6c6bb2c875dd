/*
 * Serializes the dictionary's entries as item elements. Each item holds a key element and a value
 * element, filled by a separate XmlSerializer for TKey and for TValue. ReadXml adds entries
 * through the indexer, so a repeated key keeps its last value and existing entries stay unless
 * overwritten. WriteXml adds its own dictionary root only when the writer has written nothing yet.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace HomeBase.Utilities
{
    /// <summary>
    /// A dictionary the XmlSerializer can write and read: &lt;item&gt;&lt;key/&gt;&lt;value/&gt;&lt;/item&gt;
    /// per entry.
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            reader.MoveToContent();
            // An empty element such as <dictionary/> has no end tag to consume, so the method
            // returns right after stepping past it.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
                return;
            reader.MoveToContent();
            // Each pass consumes one complete item, from its start tag to its end tag.
            // MoveToContent then skips whitespace so the loop sees either the next item or the
            // enclosing end tag.
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadEndElement();
                this[key] = value;
                reader.MoveToContent();
            }
            // This consumes the enclosing end tag so that the reader is left just after the
            // dictionary element.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // A fresh writer gets a root element of its own, so the entries form one document.
            bool ownRoot = writer.WriteState == WriteState.Start;
            if (ownRoot)
                writer.WriteStartElement("dictionary");
            foreach (KeyValuePair<TKey, TValue> entry in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, entry.Key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, entry.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            if (ownRoot)
                writer.WriteEndElement();
        }
    }
}
