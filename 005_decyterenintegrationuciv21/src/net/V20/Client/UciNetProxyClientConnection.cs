namespace Cyteren.Integration.Uci.V20.Client
{
	/// <summary>
	/// Connection events of a UciNetProxy's client.
	/// </summary>
	public interface UciNetProxyClientConnection
	{
		/// <summary>
		/// Whether the tray client is logged in at the UCP server.
		/// </summary>
		void ReceiveConnectionState(bool connected);
	}
}
