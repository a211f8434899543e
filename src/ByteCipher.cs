/// <summary>
/// Decodes data in place and returns the same array: each byte is XORed with key[1], the previous
/// encoded byte plus 3, and one byte of a linear congruential stream refreshed every second byte.
/// </summary>
internal static class ByteCipher
{
	public static byte[] Decrypt(byte[] key, byte[] data)
	{
		byte seed = key[1];
		int length = data.Length;
		byte previous = (byte)(length + 11 ^ (seed + 7));
		uint state = (key[0] | ((uint)key[2] << 8)) + ((uint)previous << 3);
		ushort stream = 0;
		for (int index = 0; index < length; index++)
		{
			if ((index & 1) == 0)
			{
				state = state * 214013 + 2531011;
				stream = (ushort)(state >> 16);
			}
			byte streamByte = (byte)stream;
			stream >>= 8;
			byte current = data[index];
			data[index] = (byte)(current ^ seed ^ (previous + 3) ^ streamByte);
			previous = current;
		}
		return data;
	}
}
