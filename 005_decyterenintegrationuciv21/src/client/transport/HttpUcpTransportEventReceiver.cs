/*
 * Receives the event calls that reach the local XML-RPC server and forwards each one to the
 * UcpClient registered for the calling token. Clients sit in a concurrent map keyed by
 * LoginUrlAuthToken, added and removed by the transport. Each incoming method takes the current
 * call's token from RpcAuth and looks up its client. reset does nothing for an unknown token,
 * while receiveCallState and receiveFaxState throw a UcpException naming the login id.
 */
using System;
using IKVM.Attributes;
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.ucp.v20;
using de.cyteren.integration.uci.ucp.v21.client;

namespace de.cyteren.integration.uci.v21.client.transport
{
	[RpcAuthRequired(typeof(LoginUrlAuthToken))]
	[Implements(new string[]
	{
		"de.cyteren.integration.uci.ucp.v21.client.UcpClient"
	})]
	internal sealed class HttpUcpTransportEventReceiver : global::java.lang.Object, UcpClient, UcpClientConnection, UcpClientCommunicationCall, UcpClientCommunicationFax
	{
		internal HttpUcpTransportEventReceiver()
		{
			// The map has initial capacity 16, load factor 0.75 and concurrency level 1.
			this.clients = new global::java.util.concurrent.ConcurrentHashMap(16, 0.75f, 1);
		}

		internal void addUcpClient(LoginUrlAuthToken authToken, UcpClient client)
		{
			// Null clients are skipped, so isEmpty reflects only registered clients.
			if (client != null)
			{
				this.clients.put(authToken, client);
			}
		}

		internal void removeUcpClient(LoginUrlAuthToken authToken)
		{
			this.clients.remove(authToken);
		}

		internal bool isEmpty()
		{
			return this.clients.isEmpty();
		}

		public void reset()
		{
			// The token is the one authenticated for the RPC call now being handled, not a stored
			// value.
			LoginUrlAuthToken loginUrlAuthToken = (LoginUrlAuthToken)RpcAuth.getCurrentAuthToken();
			UcpClient ucpClient = this.getUcpClient(loginUrlAuthToken);
			if (ucpClient != null)
			{
				ucpClient.reset();
			}
		}

		private UcpClient getUcpClient(LoginUrlAuthToken authToken)
		{
			return (UcpClient)this.clients.get(authToken);
		}

		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		public void receiveCallState(global::java.util.Map state)
		{
			LoginUrlAuthToken loginUrlAuthToken = (LoginUrlAuthToken)RpcAuth.getCurrentAuthToken();
			UcpClient ucpClient = this.getUcpClient(loginUrlAuthToken);
			if (ucpClient != null)
			{
				ucpClient.receiveCallState(state);
				return;
			}
			// An event for a token with no registered client is reported back to the caller as an
			// error rather than dropped.
			throw new UcpException("Client for loginId " + loginUrlAuthToken.getLoginId() + " unknown.");
		}

		[Throws(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		public void receiveFaxState(global::java.util.Map state)
		{
			LoginUrlAuthToken loginUrlAuthToken = (LoginUrlAuthToken)RpcAuth.getCurrentAuthToken();
			UcpClient ucpClient = this.getUcpClient(loginUrlAuthToken);
			if (ucpClient != null)
			{
				ucpClient.receiveFaxState(state);
				return;
			}
			throw new UcpException("Client for loginId " + loginUrlAuthToken.getLoginId() + " unknown.");
		}

		// This tells the RPC layer which token type incoming calls must carry, matching the
		// RpcAuthRequired attribute.
		[Signature("()Ljava/lang/Class<Lde/cyteren/integration/uci/v21/client/transport/LoginUrlAuthToken;>;")]
		public global::java.lang.Class getAuthType()
		{
			return ikvm.@internal.ClassLiteral<LoginUrlAuthToken>.Value;
		}

		[Signature("Ljava/util/concurrent/ConcurrentMap<Lde/cyteren/integration/uci/v21/client/transport/LoginUrlAuthToken;Lde/cyteren/integration/uci/ucp/v21/client/UcpClient;>;")]
		private global::java.util.concurrent.ConcurrentMap clients;
	}
}
