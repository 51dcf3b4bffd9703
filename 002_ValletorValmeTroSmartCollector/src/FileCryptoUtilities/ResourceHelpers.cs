using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace FileCryptoUtilities
{
	internal partial class ResourceHelpers
	{
		/// <summary>
		/// Every helper here is NoInlining so that the JIT keeps each call as its own method and
		/// stack frame. Inlining would remove the frame that stack-frame lookups, such as
		/// GetStackFrameMethod, would see.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string DecodeBase64Unicode(string text)
		{
			// Invalid Base64 throws FormatException. Encoding.Unicode is UTF-16 little-endian with
			// two bytes per character, so 8 Base64 characters decode to 6 bytes and then to 3
			// characters.
			byte[] bytes = Convert.FromBase64String(text);
			return (string)GetStringFromEncodingValue(Encoding.Unicode, bytes, 0, bytes.Length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLocationOrEmpty(object assembly)
		{
			// Any failure yields an empty string. This covers a null assembly, a missing Location
			// property, a null Location, and the NotSupportedException that dynamic assemblies
			// throw for Location.
			try
			{
				// A non-indexed property takes an empty index array.
				return GetPropertyValue(assembly.GetType().GetProperty("Location"), assembly, new object[0]).ToString();
			}
			catch
			{
				return "";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte[] ReadFileBytes(string path)
		{
			byte[] buffer;
			// FileShare.Read lets other readers open the file at the same time but blocks writers
			// while it is being read.
			FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				int offset = 0;
				long length = GetStreamLengthOf(stream);
				// The length is narrowed to int, so this method assumes the file is under 2 GB.
				int count = (int)length;
				buffer = new byte[count];
				int read;
				// Read may return fewer bytes than asked, so the loop advances offset and shrinks
				// count until the whole length is filled. An empty file gives count 0, skips the
				// loop and returns an empty array.
				for (; count > 0; offset += read, count -= read)
				{
					read = ReadStreamBytes(stream, buffer, offset, count);
				}
			}
			finally
			{
				if (stream != null)
				{
					DisposeObjectValue(stream);
				}
			}
			return buffer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte[] EncryptBytes(byte[] data)
		{
			MemoryStream output = new MemoryStream();
			Rijndael algorithm = Rijndael.Create();
			// A 32-byte key sets Rijndael to a 256-bit key. Only 16, 24 or 32 bytes are accepted.
			SetSymmetricKey(algorithm, new byte[32]);
			// The IV must match the block size, which is 128 bits (16 bytes) by default.
			SetSymmetricIV(algorithm, new byte[16]);
			CryptoStream cryptoStream = new CryptoStream((Stream)output, (ICryptoTransform)g6WyRrDhIbK0doR4Hmo(algorithm), CryptoStreamMode.Write);
			WriteBytesToStreamAlt(cryptoStream, data, 0, data.Length);
			// Closing the CryptoStream writes the final padded block. ToArray must come after it
			// or the last block is missing. MemoryStream.ToArray still works once the stream is
			// closed, and closing the CryptoStream also closes output.
			cryptoStream.Close();
			// With PKCS7 padding the result is always a whole number of 16-byte blocks. For
			// example, 20 input bytes give 32 output bytes, and 16 input bytes give 32, because a
			// full padding block is added.
			return output.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] GetPlaceholderBytesOne()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] GetPlaceholderBytesTwo()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] GetPlaceholderBytesThree()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] GetPlaceholderBytesFour()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] GetPlaceholderBytesFive()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] GetPlaceholderBytesSix()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] GetFixedBytesChecked()
		{
			string val = "{11111-22222-40001-00001}";
			if (Ax9dtfDDHAko5jCOwEU(val) > 0)
			{
				return new byte[]
				{
					1,
					2
				};
			}
			return new byte[]
			{
				1,
				2
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] GetFixedBytesLengthChecked()
		{
			string val = "{11111-22222-40001-00002}";
			if (val.Length > 0)
			{
				return new byte[]
				{
					1,
					2
				};
			}
			return new byte[]
			{
				1,
				2
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenManifestResourceObject(object assembly, object name)
		{
			return OpenManifestResourceStreamValue(assembly, name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReaderBaseStream(object reader)
		{
			return ((BinaryReader)reader).BaseStream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStreamPositionObject(object stream, long position)
		{
			SetStreamPosition(stream, position);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyFlag(bool flag)
		{
			yk(flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object stream)
		{
			return GetStreamLengthOf(stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadBytesFromReader(object reader, int count)
		{
			return ReadBytesFromReaderValue(reader, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyName(object assembly)
		{
			return GetAssemblyNameObject(assembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicKeyTokenObject(object assemblyName)
		{
			return ((AssemblyName)assemblyName).GetPublicKeyToken();
		}

		/// <summary>
		/// Set the mode before creating a transform. An existing transform keeps the mode it was
		/// created with.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSymmetricCipherMode(object algorithm, CipherMode mode)
		{
			((SymmetricAlgorithm)algorithm).Mode = mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDecryptorObject(object algorithm, object key, object iv)
		{
			return ((SymmetricAlgorithm)algorithm).CreateDecryptor((byte[])key, (byte[])iv);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBytesToStream(object stream, object buffer, int offset, int count)
		{
			((Stream)stream).Write((byte[])buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object value)
		{
			TAEBniDNqaUNlnxltTx(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMemoryStreamArray(object stream)
		{
			return GetMemoryStreamArrayAlt(stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object reader)
		{
			CloseReaderAlt(reader);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadInt32FromBytes(object bytes, int startIndex)
		{
			// This uses the machine's byte order, little-endian on x86 and x64, so bytes 1,0,0,0
			// read as 1. startIndex must leave at least 4 bytes, or it throws.
			return BitConverter.ToInt32((byte[])bytes, startIndex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyArrayElements(object source, int sourceIndex, object destination, int destinationIndex, int length)
		{
			F1A0HGDzl3FVh1IVQfj(source, sourceIndex, destination, destinationIndex, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcessObject()
		{
			return yj();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStringFromEncoding(object encoding, object bytes, int index, int count)
		{
			return GetStringFromEncodingValue(encoding, bytes, index, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveTypeFromHandle(RuntimeTypeHandle handle)
		{
			return ResolveRuntimeType(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenManifestResourceStream(object assembly, object name)
		{
			// This returns null when no resource has that name. The name is case-sensitive.
			return ((Assembly)assembly).GetManifestResourceStream((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReaderBaseStreamObject(object reader)
		{
			return GetReaderBaseStreamOf(reader);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStreamPositionValue(object stream, long position)
		{
			SetStreamPosition(stream, position);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyFlagSecond(bool flag)
		{
			yk(flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLengthValue(object stream)
		{
			return GetStreamLengthOf(stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadByteArray(object reader, int count)
		{
			// Near the end of the stream this returns fewer than count bytes instead of throwing.
			// A negative count throws.
			return ((BinaryReader)reader).ReadBytes(count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyNameValue(object assembly)
		{
			return GetAssemblyNameObject(assembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReferencedObject(object value)
		{
			return dwsRnVVYDrL8ZuddkSg(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCipherModeValue(object algorithm, CipherMode mode)
		{
			pn7YAdV3kRpxjaffjXQ(algorithm, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDecryptorFromTransform(object algorithm, object key, object iv)
		{
			return CreateDecryptorValue(algorithm, key, iv);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBytesToStreamValue(object stream, object buffer, int offset, int count)
		{
			WriteBytesToStreamAlt(stream, buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeStreamObject(object value)
		{
			TAEBniDNqaUNlnxltTx(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMemoryStreamBytes(object stream)
		{
			return ((MemoryStream)stream).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStreamObject(object stream)
		{
			CloseStreamAlt(stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReaderObject(object reader)
		{
			CloseReaderAlt(reader);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyModules(object assembly)
		{
			return ((Assembly)assembly).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetModuleHandle(object module)
		{
			// GetHINSTANCE returns -1 for a module that has no HINSTANCE, such as a dynamic
			// module.
			return Marshal.GetHINSTANCE((Module)module);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadIntFromReader(object reader, int value)
		{
			return yl(reader, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool PointersEqual(IntPtr first, IntPtr second)
		{
			return YCPniWVeKhOYuLmhfAB(first, second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcess()
		{
			return Process.GetCurrentProcess();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProcessId(object process)
		{
			return ((Process)process).Id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetIntPtrSize()
		{
			return GetIntPtrSizeValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint ConvertToUInt32(int value)
		{
			return ConvertToUInt32Value(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcessHandle()
		{
			return yj();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStringFromEncodingObject(object encoding, object bytes, int index, int count)
		{
			return GetStringFromEncodingValue(encoding, bytes, index, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTrueFlag()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFalseFlag()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveTypeFromRuntimeHandle(RuntimeTypeHandle handle)
		{
			return ResolveRuntimeType(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenManifestResourceValue(object assembly, object name)
		{
			return OpenManifestResourceStreamValue(assembly, name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReaderBaseStreamValue(object reader)
		{
			return GetReaderBaseStreamOf(reader);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStreamPositionLong(object stream, long position)
		{
			SetStreamPosition(stream, position);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseMachineKeyStore(bool value)
		{
			// This static setting is process-wide. It affects RSACryptoServiceProvider instances
			// created afterward.
			RSACryptoServiceProvider.UseMachineKeyStore = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLengthLong(object stream)
		{
			return GetStreamLengthOf(stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadBytesFromBinaryReader(object reader, int count)
		{
			return ((BinaryReader)reader).ReadBytes(count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyIdentity(object assembly)
		{
			return GetAssemblyNameObject(assembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReferencedObjectAlt(object value)
		{
			return dwsRnVVYDrL8ZuddkSg(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCipherModeFlag(object algorithm, CipherMode mode)
		{
			pn7YAdV3kRpxjaffjXQ(algorithm, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDecryptorTransform(object algorithm, object key, object iv)
		{
			return CreateDecryptorValue(algorithm, key, iv);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBytesToStreamCount(object stream, object buffer, int offset, int count)
		{
			WriteBytesToStreamAlt(stream, buffer, offset, count);
		}

		/// <summary>
		/// Call this exactly once, after the last write. A second call throws
		/// NotSupportedException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushFinalBlock2(object stream)
		{
			((CryptoStream)stream).FlushFinalBlock();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMemoryStreamArrayValue(object stream)
		{
			return GetMemoryStreamArrayAlt(stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStreamValue(object stream)
		{
			((Stream)stream).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReaderValue(object reader)
		{
			CloseReaderAlt(reader);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceReference(object value)
		{
			return jjgIDyV9c0a1xOYLE7m(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadInt32FromBytesValue(object bytes, int startIndex)
		{
			return BitConverter.ToInt32((byte[])bytes, startIndex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTrueConstant()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFalseConstant()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimString(object value)
		{
			return ((string)value).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStringFromEncodingValue(object encoding, object bytes, int index, int count)
		{
			return ((Encoding)encoding).GetString((byte[])bytes, index, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveRuntimeType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenManifestResourceStreamValue(object assembly, object name)
		{
			return ((Assembly)assembly).GetManifestResourceStream((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStreamPosition(object stream, long position)
		{
			((Stream)stream).Position = position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReaderBaseStreamOf(object reader)
		{
			return ((BinaryReader)reader).BaseStream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadBytesFromReaderValue(object reader, int count)
		{
			return ((BinaryReader)reader).ReadBytes(count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetRuntimeTypeHandleFromToken(int token)
		{
			return EtQMGjfUZP2Ba736Je.LkyYDNqWpQq1lbiEbS.e53w34m968awCm9P85taUZe(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyNameObject(object assembly)
		{
			return ((Assembly)assembly).GetName();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDecryptorValue(object algorithm, object key, object iv)
		{
			return ((SymmetricAlgorithm)algorithm).CreateDecryptor((byte[])key, (byte[])iv);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBytesToStreamAlt(object stream, object buffer, int offset, int count)
		{
			((Stream)stream).Write((byte[])buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMemoryStreamArrayAlt(object stream)
		{
			return ((MemoryStream)stream).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStreamAlt(object stream)
		{
			((Stream)stream).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReaderAlt(object reader)
		{
			((BinaryReader)reader).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcessValue()
		{
			return Process.GetCurrentProcess();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProcessIdValue(object process)
		{
			return ((Process)process).Id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyModulesValue(object assembly)
		{
			return ((Assembly)assembly).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetModuleHandleValue(object module)
		{
			return Marshal.GetHINSTANCE((Module)module);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadInt32FromReader(object reader)
		{
			// This throws EndOfStreamException if fewer than 4 bytes remain.
			return ((BinaryReader)reader).ReadInt32();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetIntPtrSizeValue()
		{
			// This is 4 in a 32-bit process and 8 in a 64-bit process.
			return IntPtr.Size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBytesFromInt32(int value)
		{
			// The result is always 4 bytes in the machine's byte order, the inverse of
			// ReadInt32FromBytes.
			return BitConverter.GetBytes(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLengthOf(object stream)
		{
			return ((Stream)stream).Length;
		}

		/// <summary>
		/// The indexer adds a missing key or replaces an existing value. A null key throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSortedListItem(object list, object key, object value)
		{
			((SortedList)list)[key] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint ConvertToUInt32Value(int value)
		{
			// A negative value throws OverflowException rather than wrapping. 5 gives 5, and -1
			// throws.
			return Convert.ToUInt32(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMetadataToken(object member)
		{
			// A metadata token is unique only within its own module.
			return ((MemberInfo)member).MetadataToken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSortedListItem(object list, object key)
		{
			// A missing key yields null rather than an exception.
			return ((SortedList)list)[key];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeArrayFromHandle(object array, RuntimeFieldHandle handle)
		{
			// The field must have static initial data whose size matches the array's element type
			// and length.
			RuntimeHelpers.InitializeArray((Array)array, handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStackFrameMethod(object frame)
		{
			return ((StackFrame)frame).GetMethod();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveSortedListKey(object list, object key)
		{
			((SortedList)list).Remove(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPropertyValue(object property, object target, object index)
		{
			return ((PropertyInfo)property).GetValue(target, (object[])index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadStreamBytes(object stream, object buffer, int offset, int count)
		{
			// The result may be less than count, and it is 0 only at end of stream.
			return ((Stream)stream).Read((byte[])buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObjectValue(object value)
		{
			((IDisposable)value).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSymmetricKey(object algorithm, object key)
		{
			((SymmetricAlgorithm)algorithm).Key = (byte[])key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSymmetricIV(object algorithm, object iv)
		{
			((SymmetricAlgorithm)algorithm).IV = (byte[])iv;
		}
	}
}
