using System;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.v21.messages.requests
{
	////
	// * Define fax requests.
	// 
	public interface UciCommunicationFaxRequests
	{

		////
		// * Retrieve a Map of some state details from a specified fax.
		// * 
		// * @param faxId
		// * Fax id.
		// * @return A map with string keys and corresponding values.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException" })]
		[Signature( "(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		java.util.Map getFaxState( string faxId);

		////
		// * Send a fax to a specified fax number.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException", "java.lang.IllegalArgumentException" })]
		string sendFax( string faxNumber, string faxId, string textFilename, string pdfFilename);

		////
		// * Send a fax with a file transfer event listener providing state information (for example for displaying progress).
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "de.cyteren.com.rpc.services.filetransfer.agent.FiletransferFailedException", "java.lang.IllegalArgumentException" })]
		string sendFax( string faxNumber, string faxId, string textFilename, string pdfFilename, de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener);

		////
		// * Send a fax to a specified fax number asynchronously.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException" })]
		string sendFaxAsync( string faxNumber, string faxId, string textFilename, string pdfFilename);

		////
		// * Send a fax to a specified fax number asynchronously with a file transfer event listener providing state information (for example for displaying progress).
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException" })]
		string sendFaxAsync( string faxNumber, string faxId, string textFilename, string pdfFilename, de.cyteren.com.rpc.services.filetransfer.agent.FiletransferAgentEventListener listener);


	}
}
