/*
 * Makes one reconnect attempt each time its timer fires it, for the XmppConnector that created it
 * in startReconnectTimer. All work goes through the connector's static access helpers: connect
 * first, then stop the timer when auto-reconnect is off. A connect that throws
 * XmppConnectionException is dropped silently and the stop step is skipped, so the timer fires
 * again; any other java.lang.Exception is only logged.
 */
namespace de.cyteren.com.xmpp.smack
{
    [global::IKVM.Attributes.SourceFile("XmppConnector.java")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synchronized)]
    [global::IKVM.Attributes.InnerClass(null, 0)]
    [global::IKVM.Attributes.EnclosingMethod("de.cyteren.com.xmpp.smack.XmppConnector", "startReconnectTimer", "(Z)V")]
    internal sealed class ReconnectTimerTask : global::java.util.TimerTask
    {
        /// <summary>
        /// Set once by the constructor; every step in run acts on this connector.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        internal global::de.cyteren.com.xmpp.smack.XmppConnector connector;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(385)]
        internal ReconnectTimerTask(global::de.cyteren.com.xmpp.smack.XmppConnector xmppConnector)
        {
            this.connector = xmppConnector;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 21, 139, 144,
        255, 42, 75, 229, 56, 225, 72, 229, 61, 129, 144 })]
        public override void run()
        {
            try
            {
                try
                {
                    global::de.cyteren.com.xmpp.smack.XmppConnector.accessDoConnect(this.connector);
                    // The timer is stopped after a connect when auto-reconnect is off.
                    if (!global::de.cyteren.com.xmpp.smack.XmppConnector.accessAutoReconnect(this.connector))
                    {
                        global::de.cyteren.com.xmpp.smack.XmppConnector.accessStopReconnectTimer(this.connector);
                    }
                }
                catch (global::de.cyteren.com.xmpp.smack.XmppConnectionException)
                {
                }
            }
            catch (global::java.lang.Exception ex)
            {
                // Logged and swallowed, so the exception does not propagate out of run.
                global::de.cyteren.com.xmpp.smack.XmppConnector.accessLog().error("TimerTask.run: Error in reconnect timer.", ex);
            }
        }
    }
}
