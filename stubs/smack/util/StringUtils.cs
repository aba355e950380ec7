// Stand-in for Smack's org.jivesoftware.smack.util.StringUtils (splitting user@server/resource addresses).
namespace org.jivesoftware.smack.util
{
	public class StringUtils
	{
		public static string parseName(string address)
		{
			// A null address throws here, whereas Smack's parse methods return null.
			int at = address.IndexOf('@');
			return at < 0 ? "" : address.Substring(0, at);
		}

		public static string parseServer(string address)
		{
			int at = address.IndexOf('@'), slash = address.IndexOf('/');
			return slash < 0 ? address.Substring(at + 1) : address.Substring(at + 1, slash - at - 1);
		}

		public static string parseResource(string address)
		{
			int slash = address.IndexOf('/');
			return slash < 0 ? "" : address.Substring(slash + 1);
		}
	}
}
