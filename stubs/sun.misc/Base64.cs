// Stand-in for sun.misc.BASE64Encoder/BASE64Decoder (over System.Convert).
using System;

namespace sun.misc
{
	public class BASE64Encoder : java.lang.Object
	{
		// Lines wrap at 76 characters, as Java's encoder does.
		public virtual string encode(byte[] bytes) { return Convert.ToBase64String(bytes, Base64FormattingOptions.InsertLineBreaks); }
	}

	public class BASE64Decoder : java.lang.Object
	{
		// Line breaks and other white space are skipped.
		public virtual byte[] decodeBuffer(string text)
		{
			try { return Convert.FromBase64String(text); }
			catch (FormatException e) { throw new java.io.IOException(e.Message, e); }
		}
	}
}
