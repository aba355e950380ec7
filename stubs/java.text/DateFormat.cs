// Stand-in for Java's java.text.DateFormat, SimpleDateFormat and ParseException (over System.DateTime formatting).
using System;
using System.Globalization;

namespace java.text
{
	public class ParseException : java.lang.Exception
	{
		public ParseException(string message, int errorOffset) : base(message) { }
	}

	public abstract class DateFormat : java.lang.Object
	{
		public abstract string format(java.util.Date date);
		public abstract java.util.Date parse(string source);
	}

	// In the local time zone. The patterns the code uses (yyyy MM dd HH mm ss and quoted
	// literals) mean the same in .NET custom formats, so they are handed on unchanged.
	public class SimpleDateFormat : DateFormat
	{
		private readonly string pattern;
		public SimpleDateFormat(string pattern) { this.pattern = pattern; }

		public override string format(java.util.Date date) { return date.ToLocalDateTime().ToString(pattern, CultureInfo.InvariantCulture); }

		// Like Java, text after a complete date is ignored.
		public override java.util.Date parse(string source)
		{
			int length = new DateTime(2000, 1, 1).ToString(pattern, CultureInfo.InvariantCulture).Length;
			if (DateTime.TryParseExact(source, pattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result)
				|| (source.Length > length && DateTime.TryParseExact(source.Substring(0, length), pattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)))
				return java.util.Date.FromLocalDateTime(result);
			throw new ParseException("Unparseable date: \"" + source + "\"", 0);
		}
	}
}
