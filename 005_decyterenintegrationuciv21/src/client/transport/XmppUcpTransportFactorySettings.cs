namespace de.cyteren.integration.uci.v21.client.transport
{
	public partial class XmppUcpTransportFactory
	{
		// The XMPP resource the transports log in with, and the XMPP server to connect to.
		private string applicationName;
		private string host;
		private int port;
		private bool useSsl;

		public partial class Configurator
		{
			public const string SERVER_HOST_PROPERTY = "xmppUcpTransportFactory.serverHost";
			public const string SERVER_PORT_PROPERTY = "xmppUcpTransportFactory.serverPort";
			public const string USE_SSL_PROPERTY = "xmppUcpTransportFactory.useSsl";
			public const string APPLICATION_NAME_PROPERTY = "xmppUcpTransportFactory.applicationName";
		}
	}
}
