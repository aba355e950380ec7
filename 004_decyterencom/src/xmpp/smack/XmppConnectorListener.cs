/*
 * Receives notifications from an XMPP connector: general connection events, and failures carried
 * as an XmppConnectionException. Both methods pass the connector, so one listener can serve
 * several connectors.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.xmpp.smack
{
	public interface XmppConnectorListener
	{
		void onConnectionEvent(global::de.cyteren.com.xmpp.smack.XmppConnector xc, global::de.cyteren.com.xmpp.smack.XmppConnectionEvent xce);
		void onConnectionFailure(global::de.cyteren.com.xmpp.smack.XmppConnector xc, global::de.cyteren.com.xmpp.smack.XmppConnectionException xce);
	}
}
