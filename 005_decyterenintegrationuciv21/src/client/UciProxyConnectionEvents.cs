namespace de.cyteren.integration.uci.v21.client
{
	////
	// * Connection state events used from {@link UciProxy UciProxy}.
	// 
	public interface UciProxyConnectionEvents
	{

		////
		// * Receives UCP connection state reports.
		// * 
		// * @param connected
		// * <code>true</code> for successful and <code>false</code> for failed UCP connection states.
		// 
		void receiveConnectionState( bool connected);

		////
		// * Receives UCP connection failures with detail information what happened.
		// * 
		// * @param exception
		// * The UCP connection exception details about root cause and/or exact reasons.
		// 
		void receiveConnectionError( UcpConnectionFailedException exception);

	}
}
