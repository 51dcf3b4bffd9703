using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// DES加密解密：缓存文件、用户编码和许可编码都用它。结果为 Base64 文本。
    /// </summary>
    public class DesCoder
    {
        static readonly byte[] rgbKey = Encoding.UTF8.GetBytes("VmTrCore");
        static readonly byte[] rgbIV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        public static string DESEncrypt(string encryptString)
        {
            byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            cStream.FlushFinalBlock();
            return Convert.ToBase64String(mStream.ToArray());
        }

        public static string DESDecrypt(string decryptString)
        {
            byte[] inputByteArray = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream msDecrypt = new MemoryStream(inputByteArray);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Read);
            StreamReader srdDecrypt = new StreamReader(csDecrypt, Encoding.UTF8);
            return srdDecrypt.ReadToEnd();
        }
    }
}
