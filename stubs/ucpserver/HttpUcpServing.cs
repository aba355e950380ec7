// Stand-in for the UCP telephony server: serves the stand-in over XML-RPC on HTTP at /xml-rpc, where HttpUcpTransport calls, and calls each client back at the callback URL its requests carry.
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.xmlrpc.http;
using de.cyteren.com.rpc.xmlrpc.jetty;
using de.cyteren.integration.uci.ucp.v21.client;
using ikvm.@internal;
using java.util;

namespace ucpserver
{
	/// <summary>
	/// Listens on the configuration's http.port; with http.useSsl true over HTTPS with the PKCS#12
	/// key store http.keyStorePath and its password http.keyStorePassword. A request's URL carries
	/// the login as user and, as auth, the MD5 hex of "login*password"; a wrong one makes the caller
	/// unknown, so the request fails with RPC code 5. Events go to the callback URL of the request,
	/// with the same user and auth, by which the client's callback server knows whose they are.
	/// </summary>
	public sealed class HttpUcpServing : java.lang.Object, UcpServing, RpcAuthTokenConverter
	{
		private const string HOST = "localhost", PATH = "/xml-rpc";
		private readonly UcpServerStandIn standIn;
		private readonly int port;
		private readonly bool useSsl;
		private readonly string keyStorePath, keyStorePassword;
		private readonly HttpXmlRpcClient client = new HttpXmlRpcClient();
		private HttpXmlRpcServer server;

		public HttpUcpServing(UcpServerStandIn standIn, Map configuration)
		{
			this.standIn = standIn;
			port = int.Parse((string)configuration.get("http.port"));
			useSsl = bool.Parse((string)configuration.get("http.useSsl"));
			keyStorePath = (string)configuration.get("http.keyStorePath");
			keyStorePassword = (string)configuration.get("http.keyStorePassword");
		}

		public void start()
		{
			server = useSsl ? HttpXmlRpcServer.createHttpsServerWithHostName(HOST, port, PATH, keyStorePath, keyStorePassword, keyStorePath, keyStorePassword)
				: HttpXmlRpcServer.createHttpServerWithHostName(HOST, port, PATH);
			server.setRegistry(standIn.newRegistry());
			server.enableAuthentication(this);
			server.startup();
		}

		public void stop()
		{
			server.shutdown();
		}

		public RpcAuthToken convert(RpcTransportToken transportToken)
		{
			URL url = (URL)transportToken;
			if (!standIn.checkDigest(url.getUser(), url.getAuth()))
				return null;
			return new UcpCaller(url.getUser(), "http:" + url.getUser() + "@" + url, () => (UcpClient)client.createRpcProxy(ClassLiteral<UcpClient>.Value, url));
		}

		// Only a client turns auth tokens into transport tokens; the stand-in calls back with the request's URL.
		public RpcTransportToken convert(RpcAuthToken authToken)
		{
			return null;
		}

		public java.lang.Class getTransportType()
		{
			return ClassLiteral<URL>.Value;
		}

		public java.lang.Class getAuthType()
		{
			return ClassLiteral<UcpCaller>.Value;
		}
	}
}
