// Stand-in for Java's java.lang.Math and the java.lang.Deprecated annotation.
namespace java.lang
{
	public static class Math
	{
		/// <summary>
		/// Only the double overload exists, so int arguments give a double.
		/// </summary>
		public static double min(double a, double b) { return global::System.Math.Min(a, b); }
	}

	[global::System.AttributeUsage(global::System.AttributeTargets.All)]
	public sealed class DeprecatedAttribute : global::System.Attribute
	{
		public DeprecatedAttribute() { }
		public DeprecatedAttribute(object[] definition) { }
	}
}
