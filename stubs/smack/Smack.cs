// Stand-in for Smack's small org.jivesoftware.smack types: XMPPException, Roster, PacketListener, ConnectionCreationListener.
namespace org.jivesoftware.smack
{
	[System.Serializable]
	public class XMPPException : java.lang.Exception
	{
		public XMPPException(string message) : base(message) { }
		public XMPPException(string message, System.Exception cause) : base(message, cause) { }
	}

	public class Roster
	{
		public enum SubscriptionMode { reject_all }

		// Read by XMPPConnection, which then answers subscription requests with "unsubscribed".
		internal static SubscriptionMode? defaultSubscriptionMode;

		public static void setDefaultSubscriptionMode(SubscriptionMode mode) { defaultSubscriptionMode = mode; }
	}

	public interface PacketListener
	{
		void processPacket(packet.Packet packet);
	}

	public interface ConnectionCreationListener
	{
		void connectionCreated(XMPPConnection connection);
	}
}
