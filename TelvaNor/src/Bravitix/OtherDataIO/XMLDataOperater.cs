using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Bravitix.OtherDataIO
{
    /// <summary>
    /// Thin wrappers over XmlSerializer. On .NET Framework, Encoding.Default is the system ANSI
    /// code page, so files written on one machine can decode differently on another.
    /// </summary>
    public class XMLDataOperater
    {
        /// <summary>
        /// 从文件目录生成对象
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="objtype"></param>
        /// <returns></returns>
        public static Object DeSerializeFromFile(string filepath, Type objtype)
        {
            return DeSerializeFromFile(filepath, objtype, Encoding.Default);
        }
        /// <summary>
        /// 从文件目录生成对象使用指定编码
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="objtype"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static Object DeSerializeFromFile(string filepath, Type objtype, Encoding encoding)
        {
            // The file text is decoded with the given encoding, unless a byte order mark
            // indicates another.
            string context = File.ReadAllText(filepath, encoding);
            return DeSerializeFromString(context, objtype, encoding);
        }
        /// <summary>
        /// 根据xml字符串生成对象
        /// </summary>
        /// <param name="content"></param>
        /// <param name="objtype"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static Object DeSerializeFromString(string content, Type objtype, Encoding encoding)
        {
            // objtype must be a public type XmlSerializer can handle, such as one with a
            // parameterless constructor; callers cast the returned Object.
            XmlSerializer xser = new XmlSerializer(objtype);
            // The string is read as characters, so an encoding named in the XML declaration
            // does not affect how it is decoded.
            StringReader mem = new StringReader(content);
            XmlReaderSettings settings = new XmlReaderSettings();
            // A DOCTYPE is skipped instead of causing an exception, and with no resolver nothing
            // outside the document is loaded while reading.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            return xser.Deserialize(XmlReader.Create(mem, settings));
        }
        /// <summary>
        /// 根据xml字符串生成对象,使用默认编码
        /// </summary>
        /// <param name="content"></param>
        /// <param name="objtype"></param>
        /// <returns></returns>
        public static Object DeSerializeFromString(string content, Type objtype)
        {
            return DeSerializeFromString(content, objtype, Encoding.Default);
        }
        /// <summary>
        /// 把对象序列化到文本中,使用默认编码
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="objtype"></param>
        public static void SerializeObjecttoFile(string filepath, Object objtype)
        {
            SerializeObjecttoFile(filepath, objtype, Encoding.Default);
        }
        /// <summary>
        /// 把对象序列化到文本中，使用指定编码
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="objtype"></param>
        /// <param name="encoding"></param>
        public static void SerializeObjecttoFile(string filepath, Object objtype, Encoding encoding)
        {
            string encoResult = SerializeObjecttoString(objtype, encoding);
            File.WriteAllText(filepath, encoResult, encoding);
        }
        /// <summary>
        /// 把对象序列化为xml字符串
        /// </summary>
        /// <param name="objtype"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string SerializeObjecttoString(Object objtype, Encoding encoding)
        {
            // The runtime type is used, so a derived object serializes as itself; a null object
            // throws NullReferenceException here.
            XmlSerializer ser = new XmlSerializer(objtype.GetType());
            MemoryStream mem = new MemoryStream();
            StreamWriter sw = new StreamWriter(mem, encoding);
            ser.Serialize(sw, objtype);
            sw.Flush();
            StreamReader sr = new StreamReader(mem, encoding);
            // Serialize leaves the stream at its end, so without rewinding ReadToEnd would return
            // an empty string.
            sr.BaseStream.Position = 0;
            string res = sr.ReadToEnd();
            sr.Close();
            mem.Close();
            return res;
        }
        /// <summary>
        /// 把对象序列化为xml字符串，使用默认编码
        /// </summary>
        /// <param name="objtype"></param>
        /// <returns></returns>
        public static string SerializeObjecttoString(Object objtype)
        {
            return SerializeObjecttoString(objtype, Encoding.Default);
        }
    }
}
