using System;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.v21.messages.requests
{
	////
	// * Define call requests.
	// 
	public interface UciCommunicationCallRequests
	{
		////
		// * Place a call from a specific phone.
		// * 
		// * @param destinationNumber
		// * Call destination as a string.
		// * @param phoneId
		// * Phone to place the call from.
		// * @param callId
		// * Call identifier to use for the call.
		// * @return The call identifier.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * If any issue upon UCP method delegation.
		// * @throws java.lang.IllegalArgumentException
		// * On invalid arguments.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException" })]
		string placeCallWithPhone( string destinationNumber, string phoneId, string callId);

		////
		// * Place a call destined to a specified remote phone.
		// * 
		// * @param destinationNumber
		// * Call destination as a string.
		// * @param originatingNumber
		// * Number of the phone to place the call from.
		// * @param callId
		// * Call identifier to use for the call.
		// * @return The call identifier.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * If any issue upon UCP method delegation.
		// * @throws java.lang.IllegalArgumentException
		// * On invalid arguments.
		// * @deprecated Use {@link #placeCallWithPhone(String, String, String) placeCallWithPhone(String, String, String)} instead.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException" })]
		[Obsolete]
		string placeCallWithNumber( string destinationNumber, string originatingNumber, string callId);

		////
		// * Hang-up a call.
		// * 
		// * @param callId
		// * Call identifier.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// * @throws java.lang.IllegalArgumentException
		// * On invalid arguments.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException" })]
		bool hangupCall( string callId);

		////
		// * Retrieve a Map of some call state details from a specified call.
		// * 
		// * @param callId
		// * Call identifier.
		// * @return A map with string keys and corresponding values.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// * @throws java.lang.IllegalArgumentException
		// * On invalid arguments.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException", "java.lang.IllegalArgumentException" })]
		[Signature( "(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		java.util.Map getCallState( string callId);

		////
		// * Retrieve a list of call identifiers held by the UCI server.
		// * 
		// * @return A list of call identifiers.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "()Ljava/util/List<Ljava/lang/String;>;")]
		java.util.List getCallIds();

		////
		// * Retrieve a list of phone identifiers held by the UCI server.
		// * 
		// * @return A list of phone identifiers.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "()Ljava/util/List<Ljava/lang/String;>;")]
		java.util.List getPhoneIds();

	}
}
