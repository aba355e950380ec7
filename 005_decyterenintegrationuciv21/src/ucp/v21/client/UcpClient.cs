namespace de.cyteren.integration.uci.ucp.v21.client
{
	////
	// * A UCP client: all the events the UCP server can send, as the client's callback server registers them.
	// 
	public interface UcpClient : UcpClientConnection, UcpClientCommunicationCall, UcpClientCommunicationFax
	{
	}
}
