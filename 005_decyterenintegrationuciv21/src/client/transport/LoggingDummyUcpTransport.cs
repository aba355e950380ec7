/*
 * Wraps a LoggingDummyUcpServer behind the transport interface, so a client can open, use and
 * close a connection without any network. The transport keeps the login id from construction and
 * builds the server lazily on the first open. getUcpServer hands the server out only while the
 * transport is open, and close drops it so the next open builds a fresh one with the same login
 * id.
 */
using System;

namespace de.cyteren.integration.uci.v21.client.transport {
    
    
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "de.cyteren.integration.uci.v21.client.transport.UcpTransport" })]
    public class LoggingDummyUcpTransport : global::java.lang.Object, global::de.cyteren.integration.uci.v21.client.transport.UcpTransport {
        
        private string loginId;
        
        // Null until open and again after close. getUcpServer uses this null check to tell an open
        // transport from a closed one.
        private global::de.cyteren.integration.uci.v21.client.transport.LoggingDummyUcpServer ucpServer;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 174, 104, 103})]
        internal LoggingDummyUcpTransport(string loginId) : 
                base() {
            this.loginId = loginId;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 188, 139, 144})]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.ucp.v20.UcpNotConnectedException" })]
        public virtual global::de.cyteren.integration.uci.ucp.v21.server.UcpServer getUcpServer() {
            // Synchronized on the transport instance. Before open or after close it throws
            // UcpNotConnectedException instead of handing out null.
            if (ucpServer == null) {
                throw new global::de.cyteren.integration.uci.ucp.v20.UcpNotConnectedException("This UCP connection transport has not been opended.");
            }
            return ucpServer;
        }
        
        public virtual void close() {
            ucpServer = null;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                23, 139, 145})]
        public virtual global::de.cyteren.integration.uci.ucp.v21.server.UcpServer open(global::de.cyteren.integration.uci.ucp.v21.client.UcpClient client) {
            // Repeated opens return the same server instance. The client argument is not used, so
            // every caller shares one logger category keyed by loginId.
            if (ucpServer == null) {
                ucpServer = new global::de.cyteren.integration.uci.v21.client.transport.LoggingDummyUcpServer(loginId);
            }
            return ucpServer;
        }
    }
}
