using System;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * Call requests of the UCP server.
	// 
	public interface UcpServerCommunicationCall
	{
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.List getCallIds();

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.Map getCallState( string callId);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.List getPhoneIds();

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool hangupCall( string callId);

		////
		// * Places a call to destinationNumber from the phone phoneId ("" for the default phone); callId may be "".
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		string placeCallWithPhone( string destinationNumber, string phoneId, string callId);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Obsolete]
		string placeCallWithNumber( string destinationNumber, string originatingNumber, string callId);
	}
}
