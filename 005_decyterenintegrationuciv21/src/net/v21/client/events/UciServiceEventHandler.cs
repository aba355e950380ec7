using de.cyteren.integration.uci.net.v21.remoting.server;

namespace de.cyteren.integration.uci.net.v21.client.events
{
	/// <summary>
	/// Handler of UciController.ConnectionStarted and ConnectionStopped, handed the service of that connection.
	/// </summary>
	public delegate void UciServiceEventHandler(UciService uciService);
}
