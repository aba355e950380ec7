namespace Cyteren.Integration.Uci.V20.Client
{
	/// <summary>
	/// Service events of a UciNetProxy's client.
	/// </summary>
	public interface UciClientConnection
	{
		/// <summary>
		/// Whether the tray client has a connection started.
		/// </summary>
		void ReceiveServiceState(bool serviceAvailable);

		/// <summary>
		/// The tray client's connection has stopped; the calls known so far are gone.
		/// </summary>
		void Reset();
	}
}
