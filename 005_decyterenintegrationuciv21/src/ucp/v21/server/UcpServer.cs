namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * The UCP server: every request group in one interface, as the RPC proxies are made for.
	// 
	public interface UcpServer : UcpServerConnection, UcpServerCommunicationCall, UcpServerCommunicationFax, UcpServerCommunicationCallList, UcpServerCommunicationFaxList, UcpServerCommunicationRedirect, UcpServerCommunicationVoicemailList, UcpServerFiletransfer
	{
	}
}
