/*
 * Looks up strings by numeric id in the embedded resource PopupPad.Strings, decoding and caching
 * each one. The first miss opens the resource and reads a header. A header of zero means a key
 * length follows; otherwise the header gives the length of a shared key. The same first miss also
 * reads the assembly's public key token. Each id maps to a stream offset whose record holds an
 * optional key, then a size with a flag bit, then bytes. Those bytes are decoded by
 * ByteCipher.Decrypt and also XORed with the token when one exists. Once 319 entries are cached,
 * the reader is closed and lookups read only the cache, without locking.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class StringResolver
{
	private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(319);

	private static BinaryReader reader;

	private static byte[] sharedKey;

	private static short keyLength;

	private static bool hexMode;

	private static byte[] publicKeyToken;

	private static bool allLoaded;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string GetString(int id)
	{
		string cached;
		if (allLoaded)
		{
			cache.TryGetValue(id, out cached);
			return cached;
		}
		string result;
		// The lock serialises use of the shared reader and its stream position.
		lock (cache)
		{
			if (cache.TryGetValue(id, out result))
			{
				return result;
			}
			if (reader == null)
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				hexMode = false;
				reader = new BinaryReader(assembly.GetManifestResourceStream("PopupPad.Strings"));
				short header = (short)(reader.ReadInt16() ^ 18983);
				if (header == 0)
				{
					keyLength = (short)(reader.ReadInt16() ^ 0xBD57);
				}
				else
				{
					sharedKey = reader.ReadBytes(header);
				}
				publicKeyToken = assembly.GetName().GetPublicKeyToken();
				if (publicKeyToken != null && publicKeyToken.Length == 0)
				{
					publicKeyToken = null;
				}
			}
			int offset = id ^ 543514116;
			reader.BaseStream.Position = offset;
			byte[] key;
			if (sharedKey != null)
			{
				key = sharedKey;
			}
			else
			{
				short length = (keyLength == -1) ? (short)(reader.ReadInt16() ^ 8682 ^ offset) : keyLength;
				key = ((length == 0) ? null : reader.ReadBytes(length));
			}
			int size = reader.ReadInt32() ^ offset ^ 2117224574;
			// The top bit marks one byte per character. It is cleared before the size is used to
			// read the bytes.
			bool isAnsi = (size & 0x80000000u) != 0;
			if (isAnsi)
			{
				size &= int.MaxValue;
			}
			byte[] data = ByteCipher.Decrypt(key, reader.ReadBytes(size));
			if (publicKeyToken != null != hexMode)
			{
				for (int index = 0; index < size; index++)
				{
					byte mask = publicKeyToken[index & 7];
					mask = (byte)((mask << 3) | (mask >> 5));
					data[index] = (byte)(data[index] ^ mask);
				}
			}
			if (isAnsi && !hexMode)
			{
				char[] chars = new char[size];
				for (int position = 0; position < size; position++)
				{
					chars[position] = (char)data[position];
				}
				result = new string(chars);
			}
			else
			{
				result = Encoding.Unicode.GetString(data, 0, data.Length);
			}
			if (hexMode)
			{
				result = (id + size ^ 936568).ToString("X");
			}
			result = string.Intern(result);
			cache.Add(id, result);
			// After this point, an id that is not in the cache returns null.
			if (cache.Count == 319)
			{
				reader.Close();
				reader = null;
				publicKeyToken = null;
				sharedKey = null;
				allLoaded = true;
			}
			return result;
		}
	}
}
