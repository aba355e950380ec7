using IKVM.Attributes;
using de.cyteren.integration.uci.ucp.v21.server;

namespace de.cyteren.integration.uci.v21.client.impl
{
	////
	// * Provides instances of {@link UcpServer UcpServer}.
	// 
	public interface UcpServerProvider
	{

		////
		// * Provides an instance of UcpServer.
		// * 
		// * @return An implementation of {@link UcpServer UcpServer}.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpNotConnectedException" })]
		UcpServer getUcpServer();

	}
}
