// Stand-in for the UCP telephony server: the seam between its in-memory core and the transports it serves over.
using System;
using de.cyteren.com.rpc.authentication;
using de.cyteren.integration.uci.ucp.v21.client;

namespace ucpserver
{
	/// <summary>
	/// A transport the stand-in serves over. It serves UcpServerStandIn.newRegistry() with an
	/// auth token converter that turns each request's transport token into a UcpCaller.
	/// </summary>
	public interface UcpServing
	{
		void start();

		void stop();
	}

	/// <summary>
	/// Who calls: the login, a key naming the client (one session per key, e.g. "direct:app/alice"),
	/// and how to reach that client's callback server through the transport it came in on.
	/// </summary>
	public sealed class UcpCaller : java.lang.Object, RpcAuthToken
	{
		public readonly string loginId;
		public readonly string clientKey;
		internal readonly Func<UcpClient> connect;

		public UcpCaller(string loginId, string clientKey, Func<UcpClient> connect)
		{
			this.loginId = loginId;
			this.clientKey = clientKey;
			this.connect = connect;
		}
	}
}
