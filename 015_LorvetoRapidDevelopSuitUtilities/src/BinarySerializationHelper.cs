/*
 * Turns an object graph into BinaryFormatter bytes, optionally wrapped as a Base64 string for text
 * transport, and turns such bytes or strings back into an object. Each method builds its own
 * formatter and MemoryStream, so calls share no state. The halves must be paired: bytes go back
 * through DeserializeFromBytes and Base64 through DeserializeFromBase64String. Objects in the
 * graph have to be marked serializable for the formatter to accept them, and the result comes back
 * as object for the caller to cast.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// 二进制序列化助手
    /// </summary>
    /// <remarks>
    /// <para>## 目的： 在网络上传输对象；</para>
    /// <para>## 用法：对象实现ISerializable接口和Serializable属性后，就可以在网络中传输；</para>
    /// <para>## 使用方法： 在本地：obj-&gt;binary-&gt;base64, 在远程base64-&gt;binary-&gt;obj;中间既可以用xml方式传输；也可以其它方式；</para>
    /// </remarks>
    public class BinarySerializationHelper
    {
        /// <summary>
        /// 将对象序列化为base64存储
        /// </summary>
        /// <param name="objectGraph"></param>
        /// <returns></returns>
        public static string Serialize2Base64String(object objectGraph)
        {
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            string base64 = null;
            try
            {
                formatter.Serialize(stream, objectGraph);
                // After Serialize the position sits at the end, so the buffer is sized from Length
                // and the stream is rewound before reading it back.
                byte[] buffer = new byte[stream.Length];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(buffer, 0, (int)stream.Length);
                base64 = Convert.ToBase64String(buffer);
            }
            finally
            {
                // Closing in finally releases the stream even when serialization throws; the
                // exception still reaches the caller.
                stream.Close();
            }
            
            return base64;
        }

        /// <summary>
        /// 从base64字符串中解序列化对象
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static object DeserializeFromBase64String(string base64String)
        {
            IFormatter formatter = new BinaryFormatter();
            // Decoding happens before any stream exists, so malformed Base64 throws
            // FormatException straight to the caller.
            byte[] bytes = Convert.FromBase64String(base64String);
            Stream stream = new MemoryStream();
            object newObject = null;
            try
            {
                stream.Write(bytes, 0, bytes.Length);
                // Write leaves the position at the end, so rewinding is required; without it
                // Deserialize would start reading past the data.
                stream.Seek(0, SeekOrigin.Begin);
                newObject = formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }
            return newObject;
        }

        /// <summary>
        /// 将对象序列化为字节数组
        /// </summary>
        /// <param name="objectGraph"></param>
        /// <returns></returns>
        public static byte[] Serialize2Bytes(object objectGraph)
        {
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            byte[] buffer;
            try
            {
                formatter.Serialize(stream, objectGraph);
                buffer = new byte[stream.Length];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(buffer, 0, (int)stream.Length);
            }
            finally
            {
                stream.Close();
            }
            return buffer;
        }

        /// <summary>
        /// 从字节数组中解序列化出对象
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static Object DeserializeFromBytes(byte[] buffer)
        {
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            Object newObject = null;
            try
            {
                stream.Write(buffer, 0, buffer.Length);
                stream.Seek(0, SeekOrigin.Begin);
                newObject = formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }
            return newObject;
        }
    }
}
