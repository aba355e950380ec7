using IKVM.Attributes;
using de.cyteren.integration.uci.ucp.v21.server;
using de.cyteren.integration.uci.ucp.v21.client;

namespace de.cyteren.integration.uci.v21.client.transport
{
	public partial class UcpServerWrapperUcpTransportFactory
	{
		////
		// * UCP transport handing out the factory's UCP server, or the one its UCP server factory creates
		// * on the first open after construction or close. The client is not passed on: no server events.
		// 
		private class UcpServerWrapperUcpTransport
		: 
			java.lang.Object, 
			UcpTransport
		{
			private UcpServerWrapperUcpTransportFactory m_factory;

			private UcpServer m_ucpServer;

			internal UcpServerWrapperUcpTransport( UcpServerWrapperUcpTransportFactory factory)
			{
				m_factory = factory;
			}

			[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
			public virtual UcpServer open( UcpClient client)
			{
				if ( m_ucpServer == null)
				{
					m_ucpServer = m_factory.m_ucpServer != null ? m_factory.m_ucpServer : m_factory.m_ucpServerFactory.createUcpServer();
				}
				return m_ucpServer;
			}

			public virtual void close()
			{
				m_ucpServer = null;
			}
		}
	}
}
