namespace de.cyteren.integration.uci.ucp.v21.client
{
	////
	// * Session event the UCP server sends a client: the server has dropped the client's session.
	// 
	public interface UcpClientConnection
	{
		void reset();
	}
}
