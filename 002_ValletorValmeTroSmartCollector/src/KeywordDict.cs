using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Valletor.ValmeTro.SmartCollector
{
	public class KeywordDict
	{
		static KeywordDict instance=new KeywordDict();
		public static KeywordDict Instance{get{return instance;}}
		/// <summary>
		/// Used only by EncryptData, which is never called from this class.
		/// </summary>
		byte[] desKey = new byte[8]{0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};
		byte[] desIV = new byte[8]{0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};
		private KeywordDict()
		{
		}
		public void Init()
		{
			this.dictfile = AppDomain.CurrentDomain.BaseDirectory + @"data/keyworddict.dict";
			this.LoadDict();
		}
		private string dictfile;
		static private void EncryptData(string inName, string outName, byte[] desKey, byte[] desIV)
		{
			//Create the file streams to handle the input and output files.
			FileStream fin = new FileStream(inName, FileMode.Open, FileAccess.Read);
			FileStream fout = new FileStream(outName, FileMode.OpenOrCreate, FileAccess.Write);
			// OpenOrCreate does not truncate; SetLength(0) removes old bytes longer than the new
			// output.
			fout.SetLength(0);

			//Create variables to help with read and write.
			byte[] bin = new byte[100]; //This is intermediate storage for the encryption.
			long rdlen = 0;              //This is the total number of bytes written.
			long totlen = fin.Length;    //This is the total length of the input file.
			int len;                     //This is the number of bytes to be written at a time.

			DES des = new DESCryptoServiceProvider();
			CryptoStream encStream = new CryptoStream(fout, des.CreateEncryptor(desKey, desIV), CryptoStreamMode.Write);

			//Read from the input file, then encrypt and write to the output file.
			while(rdlen < totlen)
			{
				len = fin.Read(bin, 0, 100);
				encStream.Write(bin, 0, len);
				rdlen = rdlen + len;
			}
			// Writes the final padded block; without it the last partial block would be lost.
			encStream.FlushFinalBlock();
			encStream.Close();
			fout.Close();
			fin.Close();
		}
		private Dictionary<string, long> dictionary = new Dictionary<string,long>();
		private void LoadDict()
		{
			dictionary.Clear();
			
			if(File.Exists(dictfile)==false)
			{
				// Creates an empty file the first time, which the length check below then treats
				// as an empty dictionary. This fails if the data folder does not exist.
				BinaryWriter bw=new BinaryWriter(File.OpenWrite(dictfile));
				bw.Close();
			}
			BinaryReader br=new BinaryReader(File.OpenRead(dictfile));
			if(br.BaseStream.Length<4)
			{
				br.Close();
				return;
			}
			// The leading Int32 is read to skip it and is not used.
			var array=br.ReadInt32();
			while(br.BaseStream.Position<br.BaseStream.Length)
			{
				string key=br.ReadString();
				int index=br.ReadInt32();
				// The first entry for a key is kept; later duplicates are skipped. A truncated
				// record throws EndOfStreamException.
				if(!dictionary.ContainsKey(key))
				{
					dictionary.Add(key, index);
				}
			}
			br.Close();
		}
		public Dictionary<string, long> Dictionary{get{
			return dictionary;
			}	
		}
	}
}
