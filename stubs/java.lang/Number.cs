// Stand-in for Java's boxed primitives java.lang.Number, Integer, Long, Double, Boolean and Void (values held in the .NET primitives).
using System.Globalization;

namespace java.lang
{
	public abstract class Number : Object
	{
		public abstract int intValue();
		public abstract long longValue();
		public abstract double doubleValue();
	}

	public sealed class Integer : Number
	{
		public static readonly Class TYPE = typeof(int);
		private readonly int value;
		public Integer(int value) { this.value = value; }
		/// <summary>
		/// This always makes a new box, unlike Java, which caches -128 to 127, so identity checks
		/// on small values differ.
		/// </summary>
		public static Integer valueOf(int value) { return new Integer(value); }
		public static int parseInt(string text)
		{
			if (text == null || !int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int result)) throw new NumberFormatException("For input string: \"" + text + "\"");
			return result;
		}
		public override int intValue() { return value; }
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }
		public override bool equals(object obj) { return obj is Integer other && other.value == value; }
		public override int hashCode() { return value; }
		public override string toString() { return String.valueOf(value); }
	}

	public sealed class Long : Number
	{
		public static readonly Class TYPE = typeof(long);
		private readonly long value;
		public Long(long value) { this.value = value; }
		public static Long valueOf(long value) { return new Long(value); }
		public static long parseLong(string text)
		{
			if (text == null || !long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long result)) throw new NumberFormatException("For input string: \"" + text + "\"");
			return result;
		}
		public override int intValue() { return (int)value; }
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }
		public override bool equals(object obj) { return obj is Long other && other.value == value; }
		public override int hashCode() { return (int)(value ^ (long)((ulong)value >> 32)); }
		public override string toString() { return String.valueOf(value); }
	}

	public sealed class Double : Number
	{
		public static readonly Class TYPE = typeof(double);
		private readonly double value;
		public Double(double value) { this.value = value; }
		public static Double valueOf(double value) { return new Double(value); }
		public static double parseDouble(string text)
		{
			// Java also accepts a trailing f or d and hex forms such as 0x1p3; these throw here.
			if (text == null || !double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double result)) throw new NumberFormatException("For input string: \"" + text + "\"");
			return result;
		}
		public override int intValue() { return (int)value; }
		public override long longValue() { return (long)value; }
		public override double doubleValue() { return value; }
		/// <summary>
		/// double.Equals treats 0.0 and -0.0 as equal, so these two boxes compare equal, unlike
		/// Java, which compares bit patterns.
		/// </summary>
		public override bool equals(object obj) { return obj is Double other && other.value.Equals(value); }
		public override int hashCode() { long bits = global::System.BitConverter.DoubleToInt64Bits(value); return (int)(bits ^ (long)((ulong)bits >> 32)); }
		public override string toString() { return String.valueOf(value); }
	}

	public sealed class Boolean : Object
	{
		public static readonly Class TYPE = typeof(bool);
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);
		private readonly bool value;
		public Boolean(bool value) { this.value = value; }
		public static Boolean valueOf(bool value) { return value ? TRUE : FALSE; }
		public static bool parseBoolean(string text) { return "true".Equals(text, global::System.StringComparison.OrdinalIgnoreCase); }
		public bool booleanValue() { return value; }
		public override bool equals(object obj) { return obj is Boolean other && other.value == value; }
		public override int hashCode() { return value ? 1231 : 1237; }
		public override string toString() { return String.valueOf(value); }
	}

	public sealed class Void : Object
	{
		public static readonly Class TYPE = typeof(void);
		private Void() { }
	}
}
