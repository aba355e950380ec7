// Stand-in for Smack's org.jivesoftware.smack.ConnectionConfiguration (settings read by XMPPConnection).
namespace org.jivesoftware.smack
{
	public class ConnectionConfiguration
	{
		public enum SecurityMode { required, disabled }

		internal readonly string host;
		internal readonly int port;
		/// <summary>
		/// Defaults to required here, unlike Smack, whose default is enabled, a mode this stub's
		/// enum does not have.
		/// </summary>
		internal SecurityMode securityMode = SecurityMode.required;
		internal bool saslAuthenticationEnabled = true;
		internal bool sendPresence = true;

		public ConnectionConfiguration(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		public virtual void setSecurityMode(SecurityMode securityMode) { this.securityMode = securityMode; }
		public virtual void setSASLAuthenticationEnabled(bool enabled) { saslAuthenticationEnabled = enabled; }
		public virtual void setSendPresence(bool sendPresence) { this.sendPresence = sendPresence; }
		// This stand-in never reconnects by itself and never loads the roster.
		public virtual void setReconnectionAllowed(bool allowed) { }
		public virtual void setRosterLoadedAtLogin(bool loaded) { }
	}
}
