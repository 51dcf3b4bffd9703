/*
 * Turns text into Base64 with DES and back, using the first eight characters of the stored key and
 * the same fixed IV bytes on both sides. The public one-argument methods pass the static
 * _encryptKey to private overloads that do the work. Both overloads encode text as UTF-8, and any
 * failure, such as a short key or malformed input, returns an empty string.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// DES加密解密帮助类
    /// </summary>
    public class EncryptKit
    {
        #region  变量
        /// <summary>
        /// 初始化向量
        /// </summary>
        private static byte[] _keys;

        /// <summary>
        /// 密钥
        /// </summary>
        private static string _encryptKey;
        #endregion

        #region  DEC加密/解密

        /// <summary>
        /// DEC加密数据
        /// </summary>
        /// <param name="encryptString">加密数据</param>
        /// <param name="encryptKey">加密密钥</param>
        /// <returns></returns>
        private static string EncryptDES(string encryptString, string encryptKey)
        {
            byte[] keys = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            try
            {
                // The key must come to exactly eight bytes: a key string under eight characters
                // throws in Substring, and non-ASCII characters encode to more than eight UTF-8
                // bytes and fail when the encryptor is created; both end in an empty result.
                byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
                byte[] rgbIV = keys;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // Writes the last padded block; without it the final partial block would be
                // missing from the stream.
                cStream.FlushFinalBlock();
                // Default PKCS7 padding makes the output a multiple of eight bytes, e.g. 5 input
                // bytes become 8 cipher bytes and 12 Base64 characters, while 8 input bytes become
                // 16 cipher bytes and 24 characters.
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch { }
            return "";
        }

        /// <summary>
        /// DEC加密数据
        /// </summary>
        /// <param name="encryptString">加密数据</param>
        /// <returns></returns>
        public static string EncryptDES(string encryptString)
        {
            _keys = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            // Uses the class-level key, so encryption and decryption agree only while _encryptKey
            // stays the same.
            return EncryptDES(encryptString, _encryptKey);
        }


        /// <summary>
        /// DEC解密数据
        /// </summary>
        /// <param name="decryptString">解密数据</param>
        /// <param name="decryptKey">解密密钥</param>
        /// <returns></returns>
        private static string DecryptDES(string decryptString, string decryptKey)
        {
            byte[] keys = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
                byte[] rgbIV = keys;
                // Input that is not valid Base64 throws here and returns an empty string.
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream msDecrypt = new MemoryStream(inputByteArray);
                CryptoStream csDecrypt = new CryptoStream(msDecrypt, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Read);
                System.IO.StreamReader srdDecrypt = new System.IO.StreamReader(csDecrypt);
                // StreamReader decodes as UTF-8 by default, matching the encoding used when
                // encrypting; a wrong key usually fails the padding check and also yields an empty
                // string.
                return srdDecrypt.ReadToEnd();
            }
            catch { }
            return "";
        }

        /// <summary>
        /// DEC解密数据
        /// </summary>
        /// <param name="decryptString">解密数据</param>
        /// <returns></returns>
        public static string DecryptDES(string decryptString)
        {
            _keys = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            // Expects a string produced by the one-argument EncryptDES under the same key.
            return DecryptDES(decryptString, _encryptKey);
        }

        #endregion
    }
}
