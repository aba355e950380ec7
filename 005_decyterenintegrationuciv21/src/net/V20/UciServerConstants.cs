using System.Security.Principal;

namespace Cyteren.Integration.Uci.V20
{
	/// <summary>
	/// Where the tray client publishes its UciServer: an IPC port per account, like the dialer's own port, so
	/// that each user reaches the client of their own session.
	/// </summary>
	public static class UciServerConstants
	{
		public static readonly string IpcPortName = WindowsIdentity.GetCurrent().Name.Replace("\\", ".") + "@CYTEREN-WinClient";

		public const string ObjectUri = "UciServer";

		public static readonly string IpcUrlForClient = "ipc://" + IpcPortName + "/" + ObjectUri;

		/// <summary>
		/// Name of the channel a dialer or UciNetProxy registers to reach the tray client.
		/// </summary>
		public const string ChannelGuidToClient = "5d0c6f3e-8a71-4b2e-9c44-1f7a2b9e6d30";
	}
}
