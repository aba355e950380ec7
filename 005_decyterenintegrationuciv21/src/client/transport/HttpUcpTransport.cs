/*
 * Implements UcpTransport by delegating to a shared HttpUcpTransportCommons keyed by this
 * instance's LoginUrlAuthToken. open asks the commons for a server bound to the given client, and
 * close releases it using the same token.
 */
using System;
using java.lang;
using de.cyteren.integration.uci.ucp.v21.client;
using de.cyteren.integration.uci.ucp.v21.server;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v21.client.transport
{
    [Implements(new string[] { "de.cyteren.integration.uci.v21.client.transport.UcpTransport" })]
    public class HttpUcpTransport : java.lang.Object, UcpTransport
    {
        private HttpUcpTransportCommons transportCommons;
        private LoginUrlAuthToken authToken;
        private UcpServer ucpServer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 174, 104, 103, 103 })]
        internal HttpUcpTransport(HttpUcpTransportCommons transportCommons, LoginUrlAuthToken authToken)
        {
            this.transportCommons = transportCommons;
            this.authToken = authToken;
        }

        [LineNumberTable(new byte[] { 159, 186, 113, 103 })]
        public virtual void close()
        {
            // Releases the server under the same token that open used, then drops the local proxy.
            this.transportCommons.releaseServer(this.authToken);
            this.ucpServer = null;
        }

        [Throws(new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
        [LineNumberTable(new byte[] { 12, 120 })]
        public virtual UcpServer open(UcpClient client)
        {
            // Each call requests a new server from the commons and overwrites the stored proxy.
            this.ucpServer = this.transportCommons.createNewServer(this.authToken, client);
            return this.ucpServer;
        }
    }
}
