using IKVM.Attributes;
using de.cyteren.integration.uci.ucp.v21.server;
using de.cyteren.integration.uci.ucp.v21.client;

namespace de.cyteren.integration.uci.v21.client.transport
{
	////
	// * Transport abstraction for client-server communication.
	// 
	public interface UcpTransport
	{
		////
		// * <p>
		// * Opens this transport to the server and returns a server instance.
		// * </p>
		// * 
		// * @param client
		// * The client to provide as local instance.
		// * @throws de.cyteren.integration.uci.v21.client.UcpConnectionFailedException
		// * On any issues regarding the underlying transport layer.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
		de.cyteren.integration.uci.ucp.v21.server.UcpServer open( de.cyteren.integration.uci.ucp.v21.client.UcpClient client);



		////
		// * Closes down the transport to release all transport bound resources.
		// 
		void close();
	}
}
