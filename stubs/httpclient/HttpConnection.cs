// Stand-in for Apache commons-httpclient 3's HttpState, HttpConnection, HttpClientError and HttpConnectionParams (a connection over the protocol's socket factory).
using System.IO;
using org.apache.commons.httpclient.@params;
using org.apache.commons.httpclient.protocol;

namespace org.apache.commons.httpclient
{
	// Cookies and credentials; the XML-RPC calls use none.
	public class HttpState : java.lang.Object { }

	public class HttpClientError : java.lang.Error
	{
		public HttpClientError(string message) : base(message) { }
	}

	public class HttpConnection : java.lang.Object
	{
		private readonly string host;
		private readonly int port;
		private readonly Protocol protocol;
		private readonly HttpConnectionParams @params = new HttpConnectionParams();
		private java.net.Socket socket;

		// A port of 0 or less takes the protocol's default port.
		public HttpConnection(string host, int port, Protocol protocol)
		{
			this.host = host;
			this.port = protocol.resolvePort(port);
			this.protocol = protocol;
		}

		public virtual HttpConnectionParams getParams() { return @params; }

		public virtual void open()
		{
			socket = protocol.getSocketFactory().createSocket(host, port, null, 0, @params);
			socket.setReadTimeout(@params.getSoTimeout());
		}

		public virtual void close()
		{
			socket?.close();
			socket = null;
		}

		internal bool waitForData() { return socket.waitForData(@params.getSoTimeout()); }

		internal string getHostHeader() { return host + ":" + port; }

		internal Stream getStream()
		{
			if (socket == null) throw new java.lang.IllegalStateException("Connection is not open");
			return socket.getStream();
		}
	}
}

namespace org.apache.commons.httpclient.@params
{
	// Timeouts in milliseconds, 0 for none.
	public class HttpConnectionParams : java.lang.Object
	{
		private int connectionTimeout;
		private int soTimeout;
		public virtual int getConnectionTimeout() { return connectionTimeout; }
		public virtual void setConnectionTimeout(int timeout) { connectionTimeout = timeout; }
		public virtual int getSoTimeout() { return soTimeout; }
		public virtual void setSoTimeout(int timeout) { soTimeout = timeout; }
	}
}
