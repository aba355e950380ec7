namespace de.cyteren.com.rpc.xmlrpc.jetty
{
	using de.cyteren.com.rpc.xmlrpc.http;

	/// <summary>
	/// The fields of HttpXmlRpcServer.
	/// </summary>
	public partial class HttpXmlRpcServer
	{
		private XmlRpcServlet servlet;

		private URL.Protocol serverProtocol;

		private string serverHost;

		private int serverPort;

		private string serverPath;

		private string keyStorePath;

		private string keyStorePassword;

		private string trustStorePath;

		private string trustStorePassword;

		/// <summary>
		/// Null while the server is not running.
		/// </summary>
		private org.mortbay.jetty.Server server;
	}
}
