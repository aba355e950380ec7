/*
 * Connects to a UCP server over an in-process direct RPC channel and returns a UcpServer proxy,
 * optionally hosting a callback server that routes server calls to a supplied UcpClient. On the
 * first call, open builds the RPC client and then the proxy; later calls reuse them. It then
 * starts the callback server and registers the client, or shuts the callback server down when the
 * client is null. The callback server is named applicationName/loginId, and the client's callback
 * token also carries an MD5 hex digest of loginId*password. The synchronized close drops the
 * proxy, shuts down the server and drops the client; a failed proxy creation calls close before
 * throwing.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using de.cyteren.integration.uci.ucp.v21.client;
using de.cyteren.integration.uci.ucp.v21.server;
using de.cyteren.integration.uci.v21.client.utils;
using java.lang;
using org.apache.commons.logging;
namespace de.cyteren.integration.uci.v21.client.transport
{
    [Implements(new string[]{"de.cyteren.integration.uci.v21.client.transport.UcpTransport"})]
    public class DirectUcpTransport: java.lang.Object, UcpTransport
    {
        private string applicationName;
        private string loginId;
        private string password;
        // Proxy returned by open; while null, open rebuilds the RPC client and the proxy.
        private UcpServer ucpServer;
        [Signature("Lde/cyteren/com/rpc/server/RpcServer<*>;")]
        private RpcServer directRpcServer;
        [Modifiers(Modifiers.Final | Modifiers.Private | Modifiers.Static)]
        private static Log log;
        [Signature("Lde/cyteren/com/rpc/client/RpcClient<*>;")]
        private RpcClient directRpcClient;
        private const string UCI_DIRECT_SERVER_NAME = "cyteren.direct.uci";

        [LineNumberTable(new byte[]
        {
            12,
            203,
            byte.MaxValue,
            28,
            72,
            103,
            231,
            57,
            129,
            223,
            15,
            103,
            41,
            191,
            13
        })]
        private void closeServer()
        {
            // Nothing to shut down if no server was started or it was already closed.
            if (directRpcServer == null)
                return;
            try
            {
                directRpcServer.shutdown();
            }
            catch (RpcException th)
            {
                // A shutdown failure is logged at info level and not rethrown, so close goes on to
                // clear the client.
                DirectUcpTransport.log.info("close: Could not shut down directRpcServer.", th);
            }
            finally
            {
                // Cleared even when shutdown fails, so the next open starts a fresh server instead
                // of reusing a half-stopped one.
                directRpcServer = null;
            }
        }

        private void closeClient()
        {
            if (directRpcClient == null)
                return;
            // Only the reference is dropped; createClient builds a new client on the next open.
            directRpcClient = null;
        }

        [LineNumberTable(new byte[]
        {
            69,
            139,
            127,
            17,
            109,
            107,
            173
        })]
        private void createClient()
        {
            if (directRpcClient != null)
                return;
            // The client targets the fixed server name, and its callback token names
            // getCallbackServerName plus the MD5 hex of loginId, "*" and password; for example,
            // login "u1" with password "p" digests the string "u1*p".
            directRpcClient = DirectRpcClient.createWithDefaultAndCallbackServer(new DirectTransportToken(UCI_DIRECT_SERVER_NAME), new DirectTransportToken(this.getCallbackServerName(), MD5.toMd5Digest(new StringBuilder().append(this.loginId).append("*").append(this.password).toString())));
        }

        [LineNumberTable(new byte[]
        {
            81,
            203,
            byte.MaxValue,
            26,
            71,
            229,
            59,
            129,
            102,
            210
        })]
        [Throws(new string[] {"de.cyteren.integration.uci.v21.client.UcpConnectionFailedException"})]
        private void createProxy()
        {
            if (ucpServer != null)
                return;
            try
            {
                // This needs directRpcClient to be set, so createClient must run first, as open
                // does.
                ucpServer = (UcpServer) directRpcClient.createRpcProxy(ikvm.@internal.ClassLiteral<UcpServer>.Value);
            }
            catch (RpcException th)
            {
                // Tears down the client and any server before the RpcException is wrapped, leaving
                // the transport closed.
                this.close();
                throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create RPC proxy", th);
            }
        }

        [LineNumberTable(new byte[]
        {
            98,
            139,
            145
        })]
        private void createServer()
        {
            if (directRpcServer != null)
                return;
            // Uses the same name as the callback token built in createClient, so callbacks sent by
            // the server reach this instance.
            directRpcServer = DirectRpcServer.createWithServerName(this.getCallbackServerName());
            directRpcServer.startup();
        }

        [LineNumberTable(new byte[]
        {
            106,
            134,
            107,
            109,
            108,
            165,
            140
        })]
        private void registerClient(UcpClient client)
        {
            // directRpcServer must already exist; open calls createServer just before this.
            if (client != null)
            {
                // A fresh registry replaces any earlier one, so only the most recently registered
                // client receives callbacks.
                RpcProcessorRegistry processorRegistry = new RpcProcessorRegistry();
                processorRegistry.registerStatefulType(client, ikvm.@internal.ClassLiteral<UcpClient>.Value);
                this.directRpcServer.setRegistry(processorRegistry);
            }
            else
                this.directRpcServer.setRegistry(null);
        }

        [LineNumberTable(170)]
        private string getCallbackServerName() => new StringBuilder().append(this.applicationName).append("/").append(this.loginId).toString();

        [LineNumberTable(new byte[]
        {
            4,
            135,
            102,
            102
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void close()
        {
            // The proxy is cleared first so that the next open rebuilds both the client and the
            // proxy.
            this.ucpServer = null;
            this.closeServer();
            this.closeClient();
        }

        [LineNumberTable(new byte[]
        {
            159,
            183,
            104,
            103,
            103,
            103
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DirectUcpTransport(string applicationName, string loginId, string password)
        {
            this.applicationName = applicationName;
            this.loginId = loginId;
            this.password = password;
        }

        [LineNumberTable(new byte[]
        {
            50,
            139,
            102,
            134,
            134,
            102,
            204,
            134
        })]
        [Throws(new string[] {"de.cyteren.integration.uci.v21.client.UcpConnectionFailedException"})]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual UcpServer open(UcpClient client)
        {
            // The client and proxy are built once and then reused until close.
            if (ucpServer == null)
            {
                createClient();
                createProxy();
            }
            // A non-null client asks for callbacks; a null client stops any callback server left
            // by an earlier open.
            if (client != null)
            {
                createServer();
                registerClient(client);
            }
            else
                closeServer();
            return ucpServer;
        }

        // Static-initializer trigger; the static constructor does the work.
        internal static void initialize()
        {
        }

        [LineNumberTable(26)]
        static DirectUcpTransport()
        {
            log = LogFactory.getLog(ikvm.@internal.ClassLiteral<DirectUcpTransport>.Value);
        }
    }
}
