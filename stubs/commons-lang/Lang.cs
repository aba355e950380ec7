// Stand-in for Apache commons-lang 2 StringUtils, Validate and StringEscapeUtils (over System.String).
using System.Text;

namespace org.apache.commons.lang
{
	public class StringUtils : java.lang.Object
	{
		public static bool isEmpty(string str) { return string.IsNullOrEmpty(str); }
		public static bool isNotBlank(string str) { return !string.IsNullOrWhiteSpace(str); }
	}

	// Each check throws IllegalArgumentException with the given message.
	public class Validate : java.lang.Object
	{
		public static void notNull(object obj, string message) { if (obj == null) throw new java.lang.IllegalArgumentException(message); }
		public static void notEmpty(string str, string message) { if (string.IsNullOrEmpty(str)) throw new java.lang.IllegalArgumentException(message); }
		public static void isTrue(bool expression, string message) { if (!expression) throw new java.lang.IllegalArgumentException(message); }
	}

	public class StringEscapeUtils : java.lang.Object
	{
		// The five XML entities (&amp; &lt; &gt; &quot; &apos;); characters above 0x7f become &#n;.
		public static string escapeXml(string str)
		{
			if (str == null) return null;
			StringBuilder result = new StringBuilder(System.Security.SecurityElement.Escape(str));
			for (int i = result.Length - 1; i >= 0; i--)
			{
				char c = result[i];
				if (c > 0x7f) result.Remove(i, 1).Insert(i, "&#" + (int)c + ";");
			}
			return result.ToString();
		}
	}
}
