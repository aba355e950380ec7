// Stand-in for Java's java.lang.StringBuilder (over System.Text.StringBuilder, values written as Java prints them).
namespace java.lang
{
	public sealed class StringBuilder : Object
	{
		private readonly global::System.Text.StringBuilder builder;
		public StringBuilder() { builder = new global::System.Text.StringBuilder(); }
		public StringBuilder(string text) { builder = new global::System.Text.StringBuilder(text); }
		public StringBuilder append(string text) { builder.Append(text ?? "null"); return this; }
		public StringBuilder append(object value) { builder.Append(String.valueOf(value)); return this; }
		public StringBuilder append(int value) { builder.Append(String.valueOf(value)); return this; }
		public StringBuilder append(long value) { builder.Append(String.valueOf(value)); return this; }
		public StringBuilder append(double value) { builder.Append(String.valueOf(value)); return this; }
		public StringBuilder append(bool value) { builder.Append(String.valueOf(value)); return this; }
		// Without this a char would be taken as int and written as its number.
		public StringBuilder append(char value) { builder.Append(value); return this; }
		public override string toString() { return builder.ToString(); }
	}
}
