// Stand-in for the UCP telephony server: serves the stand-in over XML-RPC on XMPP as the account and resource XmppUcpTransport calls, and calls each client back at its full JID.
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.xmlrpc.smack;
using de.cyteren.integration.uci.ucp.v21.client;
using de.cyteren.integration.uci.v21.client.transport;
using ikvm.@internal;
using java.util;

namespace ucpserver
{
	/// <summary>
	/// Logs in to the XMPP server (configuration xmpp.serverHost, xmpp.serverPort, xmpp.useSsl,
	/// xmpp.password) as cyteren.xmpp.uci/CYTEREN. The XMPP server has checked the caller's
	/// password, so a request's sender JID names the caller: its user is the login, which must be
	/// one of the stand-in's accounts (otherwise RPC code 5), and the client's callback server
	/// listens on that same full JID.
	/// </summary>
	public sealed class XmppUcpServing : java.lang.Object, UcpServing, RpcAuthTokenConverter
	{
		private readonly UcpServerStandIn standIn;
		private readonly string host, password;
		private readonly int port;
		private readonly bool useSsl;
		private XmppXmlRpcServer server;
		private XmppXmlRpcClient client;

		public XmppUcpServing(UcpServerStandIn standIn, Map configuration)
		{
			this.standIn = standIn;
			host = (string)configuration.get("xmpp.serverHost");
			port = int.Parse((string)configuration.get("xmpp.serverPort"));
			useSsl = bool.Parse((string)configuration.get("xmpp.useSsl"));
			password = (string)configuration.get("xmpp.password");
		}

		public void start()
		{
			server = XmppXmlRpcServer.createWithNewConnection(XmppUcpTransport.UCI_XMPP_USER, XmppUcpTransport.UCI_XMPP_RESOURCE, password, host, port, useSsl, true, false);
			server.setRegistry(standIn.newRegistry());
			server.enableAuthentication(this);
			server.startup();
			client = XmppXmlRpcClient.createWithExistingConnection(server.getConnection());
		}

		public void stop()
		{
			server.shutdown();
		}

		public RpcAuthToken convert(RpcTransportToken transportToken)
		{
			JID jid = (JID)transportToken;
			if (!standIn.accounts.ContainsKey(jid.getUser()))
				return null;
			return new UcpCaller(jid.getUser(), "xmpp:" + jid.toString(), () => (UcpClient)client.createRpcProxy(ClassLiteral<UcpClient>.Value, jid));
		}

		public RpcTransportToken convert(RpcAuthToken authToken)
		{
			return new JID(((UcpCaller)authToken).clientKey.Substring("xmpp:".Length));
		}

		public java.lang.Class getTransportType()
		{
			return ClassLiteral<JID>.Value;
		}

		public java.lang.Class getAuthType()
		{
			return ClassLiteral<UcpCaller>.Value;
		}
	}
}
