// Stand-in for Java's java.lang.String: strings are System.String; these are the static helpers IKVM calls for String methods.
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace java.lang
{
	public sealed class String : Object
	{
		private String() { }

		public static string newhelper(string original) { return new string(original.ToCharArray()); }
		public static string newhelper(char[] chars) { return new string(chars); }

		public static bool instancehelper_equals(string text, object other) { return other is string otherText && string.Equals(text, otherText, global::System.StringComparison.Ordinal); }
		public static bool instancehelper_equalsIgnoreCase(string text, string other) { return other != null && string.Equals(text, other, global::System.StringComparison.OrdinalIgnoreCase); }
		public static string instancehelper_trim(string text) { return text.Trim(trimmedChars); }
		public static int instancehelper_indexOf(string text, string part) { return text.IndexOf(part, global::System.StringComparison.Ordinal); }
		public static string instancehelper_substring(string text, int beginIndex) { return text.Substring(beginIndex); }
		public static string instancehelper_substring(string text, int beginIndex, int endIndex) { return text.Substring(beginIndex, endIndex - beginIndex); }
		public static byte[] instancehelper_getBytes(string text) { return Encoding.UTF8.GetBytes(text); }
		public static byte[] instancehelper_getBytes(string text, string charsetName) { return Encoding.GetEncoding(charsetName).GetBytes(text); }
		public static char[] instancehelper_toCharArray(string text) { return text.ToCharArray(); }

		// Java's hash: s[0]*31^(n-1) + ... + s[n-1].
		public static int instancehelper_hashCode(string text)
		{
			int hash = 0;
			foreach (char c in text) hash = unchecked(31 * hash + c);
			return hash;
		}

		// Java's trim drops every leading/trailing char <= ' '.
		private static readonly char[] trimmedChars = Enumerable.Range(0, 33).Select(i => (char)i).ToArray();

		public static string valueOf(object value) { return value == null ? "null" : Object.instancehelper_toString(value); }
		public static string valueOf(int value) { return value.ToString(CultureInfo.InvariantCulture); }
		public static string valueOf(long value) { return value.ToString(CultureInfo.InvariantCulture); }
		public static string valueOf(bool value) { return value ? "true" : "false"; }
		public static string valueOf(double value)
		{
			if (double.IsNaN(value)) return "NaN";
			if (double.IsInfinity(value)) return value > 0 ? "Infinity" : "-Infinity";
			// "R" switches to exponent form at other points than Java: 12345678.0 gives
			// "12345678.0" here but "1.2345678E7" in Java, and 1e20 gives "1E+20" against Java's
			// "1.0E20".
			string text = value.ToString("R", CultureInfo.InvariantCulture);
			return text.Contains(".") || text.Contains("E") ? text : text + ".0";
		}

		// Java format strings (%s, %d, %b, %n, %%, with optional n$ argument index) handed to the .NET formatting.
		private static readonly Regex formatSpecifier = new Regex(@"%(\d+\$)?([-#+ 0,(]*)(\d+)?(\.\d+)?([a-zA-Z%])");

		public static string format(string format, params object[] args)
		{
			int next = 0;
			return formatSpecifier.Replace(format, m =>
			{
				char conversion = m.Groups[5].Value[0];
				if (conversion == '%') return "%";
				if (conversion == 'n') return global::System.Environment.NewLine;
				int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value.TrimEnd('$')) - 1 : next++;
				object arg = args[index];
				// Flags other than - and 0 are ignored, and other conversions print valueOf: %x of
				// 255 gives "255", not Java's "ff", and %,d of 1234567 gives "1234567".
				string text = conversion == 'b' || conversion == 'B' ? valueOf(arg != null && !(arg is Boolean b && !b.booleanValue()))
					: conversion == 'f' && arg is Number n ? n.doubleValue().ToString("F" + (m.Groups[4].Success ? m.Groups[4].Value.Substring(1) : "6"), CultureInfo.InvariantCulture)
					: valueOf(arg);
				if (char.IsUpper(conversion)) text = text.ToUpperInvariant();
				if (m.Groups[3].Success)
				{
					int width = int.Parse(m.Groups[3].Value);
					text = m.Groups[2].Value.Contains("-") ? text.PadRight(width) : text.PadLeft(width, m.Groups[2].Value.Contains("0") ? '0' : ' ');
				}
				return text;
			});
		}
	}
}
