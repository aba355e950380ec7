/*
 * Wraps any client object and passes each incoming call-state, fax-state, connection-error and
 * connection-state event on to it, but only when that object implements the matching event
 * interface; otherwise the event is dropped.
 */
namespace de.cyteren.integration.uci.v21.client{

using global::org.apache.commons.lang;
using global::de.cyteren.integration.uci.v21.messages.events;
using global::de.cyteren.integration.uci.ucp.v21.client;

internal sealed class UcpClientAdapter : global::java.lang.Object, UciProxyConnectionEvents, UcpClient, UcpClientConnection, UcpClientCommunicationCall, UcpClientCommunicationFax
{
    private object client;

    /// <summary>
    /// The client is typed as object so that one adapter can serve clients that implement any
    /// subset of the event interfaces; a null client is rejected at once.
    /// </summary>
    internal UcpClientAdapter(object client)
    {
        Validate.notNull(client, "client=null");
        this.client = client;
    }

    /// <summary>
    /// Holds no state of its own, so there is nothing to reset.
    /// </summary>
    public void reset()
    {
    }

    public void receiveCallState(global::java.util.Map callState)
    {
        // The type test runs on every event, so a client that lacks this interface receives no
        // fax, call or connection events of that kind and sees no error.
        if (!(this.client is UciCommunicationCallEvents))
            return;
        ((UciCommunicationCallEvents) this.client).receiveCallState(callState);
    }

    public void receiveFaxState(global::java.util.Map faxState)
    {
        if (!(this.client is UciCommunicationFaxEvents))
            return;
        ((UciCommunicationFaxEvents) this.client).receiveFaxState(faxState);
    }

    public void receiveConnectionError(
      UcpConnectionFailedException error)
    {
        if (!(this.client is UciProxyConnectionEvents))
            return;
        ((UciProxyConnectionEvents) this.client).receiveConnectionError(error);
    }

    public void receiveConnectionState(
      bool connected)
    {
        if (!(this.client is UciProxyConnectionEvents))
            return;
        ((UciProxyConnectionEvents) this.client).receiveConnectionState(connected);
    }
}
}
