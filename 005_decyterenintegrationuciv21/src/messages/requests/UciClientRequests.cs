namespace de.cyteren.integration.uci.v21.messages.requests
{
	////
	// * All client requests in one interface.
	// 
	public interface UciClientRequests : UciCommunicationCallRequests, UciCommunicationFaxRequests, UciCommunicationCallListRequests, UciCommunicationFaxListRequests, UciCommunicationVoicemailListRequests, UciCommunicationRedirectRequests
	{
	}
}
