/*
 * Provides two wrappers for a UcpClient. Each implements the same four client interfaces and
 * forwards reset, receiveCallState and receiveFaxState to the wrapped client. The
 * error-intercepting wrapper logs Java exceptions from the wrapped client at warn and swallows
 * them, so the caller's event delivery carries on; on reset it also marks the connection manager
 * as detached. The logging wrapper writes a debug line before and a trace line after each
 * forwarded call. Both are built only through their static decorateUcpClient factories, so one can
 * wrap the other, and the wrapping order decides whether the logging wrapper sees exceptions
 * before they are swallowed.
 */
using org.apache.commons.logging;

namespace de.cyteren.integration.uci.v21.client.impl
{
    internal sealed class UcpClientErrorInterceptingDecorator : java.lang.Object, global::de.cyteren.integration.uci.ucp.v21.client.UcpClient, global::de.cyteren.integration.uci.ucp.v21.client.UcpClientConnection, global::de.cyteren.integration.uci.ucp.v21.client.UcpClientCommunicationCall, global::de.cyteren.integration.uci.ucp.v21.client.UcpClientCommunicationFax {
        private global::de.cyteren.integration.uci.ucp.v21.client.UcpClient ucpClient;
        private global::de.cyteren.integration.uci.v21.client.impl.UcpConnectionManager ucpConnectionManager;
        private static global::org.apache.commons.logging.Log log;
        
        /// <summary>
        /// Private: instances come only from decorateUcpClient. A null client or manager is
        /// rejected.
        /// </summary>
        private UcpClientErrorInterceptingDecorator(global::de.cyteren.integration.uci.ucp.v21.client.UcpClient ucpClient, global::de.cyteren.integration.uci.v21.client.impl.UcpConnectionManager ucpConnectionManager) {
            global::org.apache.commons.lang.Validate.notNull(ucpClient, "ucpClient=null");
            global::org.apache.commons.lang.Validate.notNull(ucpConnectionManager, "ucpConnectionManager=null");
            this.ucpClient = ucpClient;
            this.ucpConnectionManager = ucpConnectionManager;
        }
        
        internal static global::de.cyteren.integration.uci.ucp.v21.client.UcpClient decorateUcpClient(global::de.cyteren.integration.uci.ucp.v21.client.UcpClient ucpClient, global::de.cyteren.integration.uci.v21.client.impl.UcpConnectionManager ucpConnectionManager) {
            return new global::de.cyteren.integration.uci.v21.client.impl.UcpClientErrorInterceptingDecorator(ucpClient, ucpConnectionManager);
        }
        
        /// <summary>
        /// The inner try swallows Java exceptions from the wrapped reset. The outer finally runs
        /// setAttached(false) even when a non-Java throwable is rethrown, so a reset always leaves
        /// the manager detached.
        /// </summary>
        public void reset() {
            try {
                try {
                    ucpClient.reset();
                }
                catch (global::System.Exception t) {
                    global::java.lang.Exception ex;
                    // Only exceptions that map to java.lang.Exception are logged and dropped.
                    // Other throwables, such as Java Errors, still propagate.
                    if ((ex = global::ikvm.runtime.Util.mapException(t) as global::java.lang.Exception) != null) {
                        log.warn("reset: UCI Proxy Client caused Exception during event.", ex);
                    } else {
                        throw;
                    }
                }
            }
            finally {
                ucpConnectionManager.setAttached(false);
            }
        }
        
        /// <summary>
        /// A Java exception from the wrapped client is logged, and this method then returns
        /// normally, so the caller cannot tell the event failed.
        /// </summary>
        public void receiveCallState(global::java.util.Map callProperties) {
            try {
                ucpClient.receiveCallState(callProperties);
            }
            catch (global::System.Exception t) {
                global::java.lang.Exception ex;
                if ((ex = global::ikvm.runtime.Util.mapException(t) as global::java.lang.Exception) != null) {
                    log.warn("receiveCallState: UCI Proxy Client caused Exception during event.", ex);
                } else {
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Same interception as receiveCallState, applied to fax state events.
        /// </summary>
        public void receiveFaxState(global::java.util.Map faxProperties) {
            try {
                ucpClient.receiveFaxState(faxProperties);
            }
            catch (global::System.Exception t) {
                global::java.lang.Exception ex;
                if ((ex = global::ikvm.runtime.Util.mapException(t) as global::java.lang.Exception) != null) {
                    log.warn("receiveFaxState: UCI Proxy Client caused Exception during event.", ex);
                } else {
                    throw;
                }
            }
        }
        
        static UcpClientErrorInterceptingDecorator() {
            log = LogFactory.getLog(ikvm.@internal.ClassLiteral<UcpClientErrorInterceptingDecorator>.Value);
        }
    }

    
    internal sealed class UcpClientLoggingDecorator : java.lang.Object, global::de.cyteren.integration.uci.ucp.v21.client.UcpClient, global::de.cyteren.integration.uci.ucp.v21.client.UcpClientConnection, global::de.cyteren.integration.uci.ucp.v21.client.UcpClientCommunicationCall, global::de.cyteren.integration.uci.ucp.v21.client.UcpClientCommunicationFax {
        private global::de.cyteren.integration.uci.ucp.v21.client.UcpClient ucpClient;
        private static global::org.apache.commons.logging.Log log;
        
        /// <summary>
        /// Private: instances come only from decorateUcpClient. A null client is rejected.
        /// </summary>
        private UcpClientLoggingDecorator(global::de.cyteren.integration.uci.ucp.v21.client.UcpClient ucpClient) {
            global::org.apache.commons.lang.Validate.notNull(ucpClient, "ucpClient=null");
            this.ucpClient = ucpClient;
        }
        
        internal static global::de.cyteren.integration.uci.ucp.v21.client.UcpClient decorateUcpClient(global::de.cyteren.integration.uci.ucp.v21.client.UcpClient ucpClient) {
            return new global::de.cyteren.integration.uci.v21.client.impl.UcpClientLoggingDecorator(ucpClient);
        }
        
        /// <summary>
        /// The debug message is a constant, so it needs no level check. If the wrapped reset
        /// throws, the trace line is skipped, so a debug entry with no matching trace entry marks a
        /// failed call.
        /// </summary>
        public void reset() {
            log.debug("reset: UCI Proxy  <---  UCP # reset()");
            ucpClient.reset();
            log.trace("reset: UCI Proxy  --->  UCP # reset() returned");
        }
        
        public void receiveCallState(global::java.util.Map callProperties) {
            // The level check means the property map is turned into a string only when debug
            // output is on.
            if (log.isDebugEnabled()) {
                log.debug("receiveCallState: UCI Proxy  <---  UCP # receiveCallState" + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.callPropertiesToString(callProperties));
            }
            ucpClient.receiveCallState(callProperties);
            if (log.isTraceEnabled()) {
                log.trace("receiveCallState: UCI Proxy  --->  UCP # receiveCallState(...) returned");
            }
        }
        
        /// <summary>
        /// Same pattern as receiveCallState, using the fax property formatter. The trace line is
        /// written only when the forwarded call returns normally.
        /// </summary>
        public void receiveFaxState(global::java.util.Map faxProperties) {
            if (log.isDebugEnabled()) {
                log.debug("ReceiveFaxState: UCI Proxy  <---  UCP # ReceiveFaxState" + de.cyteren.integration.uci.v21.client.utils.ToStringUtils.faxPropertiesToString(faxProperties));
            }
            ucpClient.receiveFaxState(faxProperties);
            if (log.isTraceEnabled()) {
                log.trace("ReceiveFaxState: UCI Proxy  --->  UCP # ReceiveFaxState(...) : returned");
            }
        }
        
        static UcpClientLoggingDecorator() {
            log = LogFactory.getLog(ikvm.@internal.ClassLiteral<UcpClientLoggingDecorator>.Value);
        }
    }

}
