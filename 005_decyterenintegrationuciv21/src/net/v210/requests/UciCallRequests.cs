namespace de.cyteren.integration.uci.net.v210.requests
{
	/// <summary>
	/// Call requests of a UciService.
	/// </summary>
	public interface UciCallRequests
	{
		/// <summary>
		/// Places a call to number from the phone phoneId under the call id callId; an empty phoneId or callId
		/// leaves the choice to the server. Returns the call id.
		/// </summary>
		string PlaceCallWithPhone(string number, string phoneId, string callId);
	}
}
