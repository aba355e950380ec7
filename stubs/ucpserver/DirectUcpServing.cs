// Stand-in for the UCP telephony server: serves the stand-in over the project's direct (in-process) RPC under the name DirectUcpTransport calls, and calls each client back through the callback server that transport registers.
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.direct;
using de.cyteren.integration.uci.ucp.v21.client;
using ikvm.@internal;

namespace ucpserver
{
	/// <summary>
	/// A DirectUcpTransport request carries the token of its callback server: the name
	/// "applicationName/loginId" and, as credential, the MD5 hex of "loginId*password". A wrong
	/// credential makes the caller unknown, so the request fails with RPC code 5.
	/// </summary>
	public sealed class DirectUcpServing : java.lang.Object, UcpServing, RpcAuthTokenConverter
	{
		public const string SERVER_NAME = "cyteren.direct.uci";
		private readonly UcpServerStandIn standIn;
		private DirectRpcServer server;

		public DirectUcpServing(UcpServerStandIn standIn)
		{
			this.standIn = standIn;
		}

		public void start()
		{
			server = DirectRpcServer.createWithServerName(SERVER_NAME);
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
			string callbackServer = ((DirectTransportToken)transportToken).getServerName();
			int slash = callbackServer == null ? -1 : callbackServer.IndexOf('/');
			if (slash < 0 || !standIn.checkDigest(callbackServer.Substring(slash + 1), ((DirectTransportToken)transportToken).getCredential()))
				return null;
			return new UcpCaller(callbackServer.Substring(slash + 1), "direct:" + callbackServer, () =>
				(UcpClient)DirectRpcClient.createWithDefaultAndCallbackServer(new DirectTransportToken(callbackServer), null).createRpcProxy(ClassLiteral<UcpClient>.Value));
		}

		public RpcTransportToken convert(RpcAuthToken authToken)
		{
			return new DirectTransportToken(((UcpCaller)authToken).clientKey.Substring("direct:".Length));
		}

		public java.lang.Class getTransportType()
		{
			return ClassLiteral<DirectTransportToken>.Value;
		}

		public java.lang.Class getAuthType()
		{
			return ClassLiteral<UcpCaller>.Value;
		}
	}
}
