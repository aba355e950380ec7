// Stand-in for Apache commons-httpclient 3's protocol package: Protocol and the plain and SSL socket factories (over the java.net and javax.net.ssl stand-ins).
using java.net;
using org.apache.commons.httpclient.@params;

namespace org.apache.commons.httpclient.protocol
{
	public interface ProtocolSocketFactory
	{
		Socket createSocket(string host, int port, InetAddress localAddress, int localPort, HttpConnectionParams @params);
	}

	public interface SecureProtocolSocketFactory : ProtocolSocketFactory { }

	public class Protocol : java.lang.Object
	{
		private readonly ProtocolSocketFactory socketFactory;
		private readonly int defaultPort;

		// The scheme only names the protocol; nothing looks protocols up by it here.
		public Protocol(string scheme, ProtocolSocketFactory factory, int defaultPort)
		{
			socketFactory = factory;
			this.defaultPort = defaultPort;
		}

		public virtual ProtocolSocketFactory getSocketFactory() { return socketFactory; }

		public virtual int resolvePort(int port) { return port <= 0 ? defaultPort : port; }
	}

	public class DefaultProtocolSocketFactory : java.lang.Object, ProtocolSocketFactory
	{
		public virtual Socket createSocket(string host, int port, InetAddress localAddress, int localPort, HttpConnectionParams @params)
		{
			Socket socket = newSocket();
			socket.bind(new InetSocketAddress(localAddress, localPort));
			socket.connect(new InetSocketAddress(host, port), @params.getConnectionTimeout());
			return socket;
		}

		private protected virtual Socket newSocket() { return new Socket(); }
	}

	// TLS with the platform's certificate check.
	public class SSLProtocolSocketFactory : DefaultProtocolSocketFactory, SecureProtocolSocketFactory
	{
		private protected override Socket newSocket() { return javax.net.ssl.SSLSocketFactory.getDefault().createSocket(); }
	}
}
