using IKVM.Attributes;

namespace de.cyteren.integration.uci.v21.client
{
	////
	// * Connection requests for external usage offering explicit connection control.
	// 
	public interface UciProxyConnectionRequests
	{

		////
		// * <p>
		// * Opens a session with the UCI server specified by the configuration of this instance.
		// * </p>
		// * 
		// * @throws UcpConnectionFailedException
		// * In case of any issues regarding the underlying business or transport layer.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
		void open();

		////
		// * <p>
		// * Opens a session with the UCI server specified by the configuration of this instance asynchronously.
		// * </p>
		// 
		void openAsync();

		////
		// * <p>
		// * Closes a previously opened session with the UCI server.
		// * </p>
		// 
		void close();

		////
		// * <p>
		// * Determines whether there is a connection to the UCI server or not.
		// * </p>
		// * 
		// * @return <code>true</code> for existing connection, <code>false</code> for non-existing connection.
		// 
		bool getConnectionState();

	}
}
