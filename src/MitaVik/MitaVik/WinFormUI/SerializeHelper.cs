/*
 * Converts objects to and from XML text with XmlSerializer. EntityToXml serializes into memory,
 * reads the result back as UTF-8 and passes it through HtmlReplaceTagHead, which cuts a leading
 * tag block. XmlToEntity puts ConstString.XML_TAG_HEADER in front of the input and then
 * deserializes it. The pair therefore works on text without that header.
 */
namespace MitaVik.WinFormUI
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    public class SerializeHelper
    {
        public static string EntityToXml<T>(T item)
        {
            string str = string.Empty;
            using (MemoryStream stream = new MemoryStream())
            {
                new XmlSerializer(typeof(T)).Serialize(stream, item);
                // Serializing leaves the position at the end, so without rewinding ReadToEnd would
                // return nothing.
                stream.Seek(0L, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    str = reader.ReadToEnd();
                }
            }
            return HtmlReplaceTagHead(str);
        }

        private static string HtmlReplaceTagHead(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            string beginTag = ConstString.XML_TAG_BEGIN_WITH;
            string endTag = ConstString.XML_TAG_END;
            int beginIndex = str.IndexOf(beginTag);
            int endIndex = str.IndexOf(endTag);
            if ((beginIndex != -1) && (endIndex != -1))
            {
                // Removes everything from the first XML_TAG_BEGIN_WITH through the end of the
                // first XML_TAG_END; if either is absent, the text is returned unchanged. With the
                // begin tag at 0 and a 2-character end tag at 36, 38 characters are removed.
                return str.Remove(beginIndex, (endIndex - beginIndex) + endTag.Length);
            }
            return str;
        }

        public static T XmlToEntity<T>(string xml) where T: new()
        {
            // Empty input and any failure during deserialization both give default(T), which is
            // null for reference types.
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
                    {
                        writer.Write(ConstString.XML_TAG_HEADER + xml);
                        writer.Flush();
                        // The writer is flushed and the stream rewound before deserializing;
                        // otherwise the serializer would read an empty or partial stream.
                        stream.Seek(0L, SeekOrigin.Begin);
                        XmlSerializer serializer = new XmlSerializer(typeof(T));
                        return (T)serializer.Deserialize(stream);
                    }
                }
            }
            catch (Exception)
            {
            }
            return default(T);
        }

    }
}
