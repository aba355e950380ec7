// Stand-in for Java's java.util.regex.Pattern (over System.Text.RegularExpressions).
using System.Text.RegularExpressions;

namespace java.util.regex
{
	public sealed class Pattern : java.lang.Object
	{
		// The whole input must match. ECMAScript mode keeps \w, \d and \s to ASCII, as in Java.
		public static bool matches(string regex, string input)
		{
			return Regex.IsMatch(input, "\\A(?:" + regex + ")\\z", RegexOptions.ECMAScript);
		}
	}
}
