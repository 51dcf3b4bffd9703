using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace StringProtection
{
	internal partial class StringDecryptor
	{
		private const string ResourceName = "baf597ee-21d9-4e65-a1b6-02870d3ae4a0";

		private static readonly byte[] Key = new byte[]
		{
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		private static readonly byte[] InitVector = new byte[]
		{
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string Decrypt(int offset)
		{
			// The buffer is decrypted once, on first call, and later calls reuse it; an empty
			// buffer marks "not loaded yet".
			if (decryptedData.Length == 0)
			{
				Assembly assembly = Type.GetTypeFromHandle(typeof(StringDecryptor).TypeHandle).Assembly;
				BinaryReader reader = new BinaryReader(assembly.GetManifestResourceStream(ResourceName));
				reader.BaseStream.Position = 0L;
				byte[] encrypted = reader.ReadBytes((int)reader.BaseStream.Length);

				// Cloning keeps the static arrays unchanged when the token is mixed into the IV.
				byte[] key = (byte[])Key.Clone();
				byte[] iv = (byte[])InitVector.Clone();

				byte[] token = assembly.GetName().GetPublicKeyToken();
				// An unsigned assembly has no token, so the IV stays as declared. Otherwise the 8
				// token bytes fill the odd IV slots 1, 3, …, 15.
				if (token != null && token.Length > 0)
				{
					iv[1] = token[0];
					iv[3] = token[1];
					iv[5] = token[2];
					iv[7] = token[3];
					iv[9] = token[4];
					iv[11] = token[5];
					iv[13] = token[6];
					iv[15] = token[7];
				}

				RijndaelManaged rijndael = new RijndaelManaged();
				rijndael.Mode = CipherMode.CBC;
				ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);
				cryptoStream.Write(encrypted, 0, encrypted.Length);
				// FlushFinalBlock must run before ToArray, or the last block is not in the output.
				cryptoStream.FlushFinalBlock();
				decryptedData = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				reader.Close();
			}

			// Each entry is a 4-byte length, then that many encoded bytes. For example, offset 10
			// with length 5 reads bytes 14 to 18.
			int length = BitConverter.ToInt32(decryptedData, offset);
			string result;
			try
			{
				byte[] bytes = new byte[length];
				Array.Copy(decryptedData, offset + 4, bytes, 0, length);
				result = GetStringEncoding().GetString(bytes, 0, bytes.Length);
			}
			catch
			{
				// A bad length or offset gives an empty string instead of an exception.
				return "";
			}
			return result;
		}
	}
}
