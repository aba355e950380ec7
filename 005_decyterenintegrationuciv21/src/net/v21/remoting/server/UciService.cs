using de.cyteren.integration.uci.net.v210.events;
using de.cyteren.integration.uci.net.v210.requests;

namespace de.cyteren.integration.uci.net.v21.remoting.server
{
	/// <summary>
	/// The service of one connection to the UCP server, handed out by UciController.ConnectionStarted: its
	/// events report the server's call and fax states and the connection, its requests go to the server.
	/// </summary>
	public interface UciService : UciCallRequests
	{
		event ReceiveFaxStateEventHandler ReceiveFaxState;
		event ReceiveCallStateEventHandler ReceiveCallState;
		event ReceiveConnectionStateEventHandler ReceiveConnectionState;
		event ReceiveConnectionErrorEventHandler ReceiveConnectionError;
	}
}
