// Stand-in for Java's java.net.InetAddress, UnknownHostException and URLConnection's content-type guess (over System.Net.Dns and System.Web.MimeMapping).
using System.Net;
using System.Net.Sockets;

namespace java.net
{
	public class UnknownHostException : java.io.IOException
	{
		public UnknownHostException(string message) : base(message) { }
	}

	public class InetAddress : java.lang.Object
	{
		private readonly string hostName;
		private InetAddress(string hostName) { this.hostName = hostName; }

		public static InetAddress getLocalHost() { return new InetAddress(Dns.GetHostName()); }
		public virtual string getHostName() { return hostName; }

		// The fully qualified name from DNS; the plain name if the lookup fails.
		public virtual string getCanonicalHostName()
		{
			try { return Dns.GetHostEntry(hostName).HostName; }
			catch (SocketException) { return hostName; }
		}
	}

	public abstract class URLConnection : java.lang.Object
	{
		// Null when the file name's extension is unknown, as in Java.
		public static string guessContentTypeFromName(string fname)
		{
			string type = System.Web.MimeMapping.GetMimeMapping(fname);
			return type == "application/octet-stream" ? null : type;
		}
	}
}
