// Stand-in for Java's java.lang.System.out (println to the console). Declared as a namespace, not a class, so that
// `using java.lang;` inside a namespace does not hide the .NET System namespace from the converted code.
namespace java.lang.System
{
	public static class @out
	{
		public static void println(string text) { global::System.Console.Out.WriteLine(text ?? "null"); }
	}
}
