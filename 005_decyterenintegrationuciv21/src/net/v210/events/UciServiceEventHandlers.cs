using System.Collections.Generic;
using de.cyteren.integration.uci.net.v21.client;

namespace de.cyteren.integration.uci.net.v210.events
{
	/// <summary>
	/// Fax state report; the keys are those of the UCP fax properties (id, state, timestamp).
	/// </summary>
	public delegate void ReceiveFaxStateEventHandler(IDictionary<string, object> faxProperties);

	/// <summary>
	/// Call state report; the keys are those of the UCP call properties (id, state, timestamp, callerNumber,
	/// callerName, calledNumber, calledName).
	/// </summary>
	public delegate void ReceiveCallStateEventHandler(IDictionary<string, object> callProperties);

	/// <summary>
	/// Raised when the connection to the UCP server comes up (true) or goes down (false).
	/// </summary>
	public delegate void ReceiveConnectionStateEventHandler(bool connected);

	/// <summary>
	/// Raised on each failed connection attempt; the code tells why.
	/// </summary>
	public delegate void ReceiveConnectionErrorEventHandler(UciConnectionFailedException e);
}
