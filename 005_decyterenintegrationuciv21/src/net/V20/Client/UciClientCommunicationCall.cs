using System.Collections.Generic;

namespace Cyteren.Integration.Uci.V20.Client
{
	/// <summary>
	/// Call events of a UciNetProxy's client.
	/// </summary>
	public interface UciClientCommunicationCall
	{
		/// <summary>
		/// Keys as in the UCP call properties: id, state, timestamp, callerNumber, callerName, calledNumber,
		/// calledName.
		/// </summary>
		void ReceiveCallState(IDictionary<string, object> callProperties);
	}
}
