/*
 * Computes the MD5 digest of a string and renders it as lowercase hex with two characters per
 * byte, giving 32 characters for the 16-byte digest. The input is encoded with the platform's
 * default charset before hashing.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.security;

namespace de.cyteren.integration.uci.v21.client.utils
{
	public class MD5 : java.lang.Object
	{
		[Modifiers(Modifiers.Final | Modifiers.Private | Modifiers.Static)]
		private static char[] HEX_CHARS;

		[LineNumberTable(new byte[] { 159, 166, 107, 141, 159, 14, 130 })]
		public static string toMd5Digest(string input)
		{
			try
			{
				MessageDigest instance = MessageDigest.getInstance("MD5");
				byte[] bytes = instance.digest(java.lang.String.instancehelper_getBytes(input));
				return MD5.toHexStr(bytes);
			}
			catch (NoSuchAlgorithmException cause)
			{
				// The checked exception becomes an unchecked IllegalStateException, so callers
				// need not handle it.
				throw new IllegalStateException("Mesage Digest MD5 is not present", cause);
			}
		}

		[LineNumberTable(new byte[] { 159, 181, 106, 138, 118, 243, 61, 230, 69 })]
		private static string toHexStr(byte[] b)
		{
			char[] array = new char[2 * b.Length];
			for (int index = 0; index < b.Length; index++)
			{
				// The high nibble is written before the low nibble, so byte 0x3F becomes "3f".
				array[2 * index] = MD5.HEX_CHARS[(b[index] & 240) >> 4];
				array[2 * index + 1] = MD5.HEX_CHARS[b[index] & 15];
			}
			return java.lang.String.newhelper(array);
		}

		/// <summary>
		/// A private constructor prevents instances; the class only offers static helpers.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 151, 134 })]
		private MD5()
		{
		}

		[LineNumberTable(35)]
		static MD5()
		{
			MD5.HEX_CHARS = java.lang.String.instancehelper_toCharArray("0123456789abcdef");
		}
	}
}
