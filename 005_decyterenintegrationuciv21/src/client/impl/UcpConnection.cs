namespace de.cyteren.integration.uci.v21.client.impl
{
	////
	// * A connection to the UCP server: provides the server for requests and is opened and closed by the user.
	// 
	public interface UcpConnection : UcpServerProvider, UciProxyConnectionRequests
	{
	}
}
