/*
 * Tests the HTTP XML-RPC server and client from both ends, with each test starting its own server
 * on a free localhost port. The constructor registers two stateful implementations on one
 * registry. Start installs that registry on the server under test, starts it and returns its
 * address, and Proxy builds a typed client for an interface at a given URL. The tests cover plain
 * and asynchronous calls, server-side failures and unknown methods, authentication through a token
 * converter, client-side transport and timeout failures, a clash on the same port, and HTTPS with
 * a key store generated for the test. FreePort and Openssl are also used by HttpUciTests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.http;
using de.cyteren.com.rpc.xmlrpc.jetty;
using ikvm.@internal;
using Xunit;

namespace Backend.Tests
{
    public class HttpXmlRpcTests : IDisposable
    {
        [RpcInterface("shop")]
        public interface Shop
        {
            java.util.Map order(string item, int count);
            [RpcAsynchronous(true)] void note(string text);
            int stock(string item);
            /// <summary>
            /// The test expects the client to give up with NO_RESPONSE_FROM_SERVER before slow's
            /// 3-second sleep ends.
            /// </summary>
            [RpcTimeout(300L)] int slow();
        }

        [RpcInterface("shop")]
        public interface ShopClientView
        {
            void close();
        }

        public class ShopImpl : java.lang.Object, Shop
        {
            /// <summary>
            /// The test waits on this event, for up to 10 seconds, until the asynchronous note has
            /// run on the server.
            /// </summary>
            public readonly ManualResetEvent noted = new ManualResetEvent(false);
            /// <summary>
            /// volatile because it is written on a server thread and read on the test thread.
            /// </summary>
            public volatile string noteText;

            public java.util.Map order(string item, int count)
            {
                java.util.HashMap result = new java.util.HashMap();
                result.put("item", item);
                // The count is boxed as a java.lang.Integer, so the test unboxes it with intValue.
                result.put("count", java.lang.Integer.valueOf(count));
                return result;
            }

            public void note(string text) { noteText = text; noted.Set(); }
            /// <summary>
            /// The test finds the item again as the message of the cause's cause of the client's
            /// RpcRuntimeException.
            /// </summary>
            public int stock(string item) { throw new CalcException(item); }
            public int slow() { Thread.Sleep(3000); return 0; }
        }

        public class Customer : java.lang.Object, RpcAuthToken
        {
            public readonly string text;
            public Customer(string text) { this.text = text; }
        }

        [RpcAuthRequired(typeof(Customer))]
        public interface Desk
        {
            string whoAmI();
        }

        public class DeskImpl : java.lang.Object, Desk
        {
            /// <summary>
            /// Reads the token that the converter built for the current call.
            /// </summary>
            public string whoAmI() => ((Customer)RpcAuth.getCurrentAuthToken()).text;
        }

        /// <summary>Knows the user whose auth hash is "secret", and where that user wants callbacks.</summary>
        public class UnloadableFactoryConfig : java.lang.Object, javax.servlet.ServletConfig
        {
            /// <summary>
            /// Returns a class name that cannot be loaded for authConverterFactory, and null for
            /// every other parameter.
            /// </summary>
            public string getInitParameter(string name) => name == "authConverterFactory" ? "no.such.ConverterFactory" : null;
        }

        public class CustomerConverter : java.lang.Object, RpcAuthTokenConverter
        {
            public RpcAuthToken convert(RpcTransportToken token)
            {
                // The transport token here is the request URL; the cast throws for any other token
                // type.
                URL url = (URL)token;
                // Any auth other than "secret" returns null, which the server reports as
                // AUTH_UNKNOWN; the test shows that protocol, host, port and path come from the
                // callback URL the client set.
                return url.getAuth() == "secret" ? new Customer(url.getUser() + " at " + url.getProtocol() + "://" + url.getHost() + ":" + url.getPort().intValue() + url.getPath()) : null;
            }
            /// <summary>
            /// The reverse direction always returns null.
            /// </summary>
            public RpcTransportToken convert(RpcAuthToken token) => null;
            public java.lang.Class getTransportType() => ClassLiteral<URL>.Value;
            public java.lang.Class getAuthType() => ClassLiteral<Customer>.Value;
        }

        private readonly ShopImpl shop = new ShopImpl();
        private readonly RpcProcessorRegistry registry = new RpcProcessorRegistry();
        /// <summary>
        /// Set by Start and null until then, which is why Dispose checks it for null.
        /// </summary>
        private HttpXmlRpcServer server;

        public HttpXmlRpcTests()
        {
            registry.registerStatefulType(shop, ClassLiteral<Shop>.Value);
            registry.registerStatefulType(new DeskImpl(), ClassLiteral<Desk>.Value);
        }

        public void Dispose() { server?.shutdown(); }

        /// <summary>
        /// Port 0 lets the system pick a free loopback port; the listener is stopped so the caller
        /// can bind that port or use it as an address where nothing listens.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private URL Start(HttpXmlRpcServer newServer)
        {
            server = newServer;
            server.setRegistry(registry);
            server.startup();
            return server.getServerAddress();
        }

        /// <summary>
        /// Builds a new client for every proxy.
        /// </summary>
        private static T Proxy<T>(URL url) => (T)new HttpXmlRpcClient().createRpcProxy(ClassLiteral<T>.Value, url);

        // Job 1
        [Fact]
        public void ProxyCallsServerOverHttp()
        {
            URL url = Start(HttpXmlRpcServer.createHttpServerWithHostName("localhost", FreePort(), "/xml-rpc"));
            Shop proxy = Proxy<Shop>(url);

            java.util.Map order = proxy.order("tea", 3);
            Assert.Equal("tea", order.get("item"));
            Assert.Equal(3, ((java.lang.Integer)order.get("count")).intValue());

            proxy.note("later");
            // Waits because the one-way call may return before the server has run note.
            Assert.True(shop.noted.WaitOne(10000));
            Assert.Equal("later", shop.noteText);
        }

        [Fact]
        public void FailureAndUnknownMethodComeBackWithTheirCodes()
        {
            Shop proxy = Proxy<Shop>(Start(HttpXmlRpcServer.createHttpServerWithHostName("localhost", FreePort(), "/")));
            RpcRuntimeException failure = Assert.Throws<RpcRuntimeException>(() => proxy.stock("tea"));
            Assert.Equal(RpcException.Codes.Server.APPLICATION_EXCEPTION, failure.getCode());
            // Two getCause steps lead to the CalcException thrown by the server.
            Assert.Equal("tea", Assert.IsType<CalcException>(failure.getCause().getCause()).getMessage());

            ShopClientView view = Proxy<ShopClientView>(server.getServerAddress());
            Assert.Equal(RpcException.Codes.Server.PROCEDURE_NOT_AVAILABLE, Assert.Throws<RpcRuntimeException>(() => view.close()).getCode());
        }

        [Fact]
        public void AuthTokenFromUrlAndCallbackReachesTheMethod()
        {
            URL url = Start(HttpXmlRpcServer.createHttpServerWithHostName("localhost", FreePort(), "/"));
            // Authentication is turned on after startup and still applies to the calls below.
            server.enableAuthentication(new CustomerConverter());
            url.setUser("anna");
            url.setAuth("secret");
            url.setCallbackUrl(new URL(URL.Protocol.http, "client.example", java.lang.Integer.valueOf(8123), "/events"));
            // With auth "secret", the converter builds the text from the user name plus the
            // callback URL's parts.
            Assert.Equal("anna at http://client.example:8123/events", Proxy<Desk>(url).whoAmI());

            url.setAuth("guess");
            // The same URL object with a different auth makes the converter return null.
            Assert.Equal(RpcException.Codes.Server.AUTH_UNKNOWN, Assert.Throws<RpcRuntimeException>(() => Proxy<Desk>(url).whoAmI()).getCode());

            // A converter factory that is configured but cannot be loaded keeps the servlet out of service.
            Assert.NotNull(Assert.Throws<javax.servlet.ServletException>(() => new XmlRpcServlet().init(new UnloadableFactoryConfig())).getCause());
        }

        [Fact]
        public void UnreachableSlowAndWrongServersFailWithClientCodes()
        {
            URL nobody = new URL(URL.Protocol.http, "localhost", java.lang.Integer.valueOf(FreePort()), "/");
            // Nothing listens on a fresh free port, so the connection is refused and reported as a
            // client TRANSPORT_FAILURE.
            Assert.Equal(RpcException.Codes.Client.TRANSPORT_FAILURE, Assert.Throws<RpcRuntimeException>(() => Proxy<Shop>(nobody).stock("x")).getCode());

            URL url = Start(HttpXmlRpcServer.createHttpServerWithHostName("localhost", FreePort(), "/xml-rpc"));
            Assert.Equal(RpcException.Codes.Client.NO_RESPONSE_FROM_SERVER, Assert.Throws<RpcRuntimeException>(() => Proxy<Shop>(url).slow()).getCode());

            URL wrongPath = new URL(URL.Protocol.http, "localhost", url.getPort(), "/other");
            // The right port with a path the server does not serve also ends in a client
            // TRANSPORT_FAILURE.
            Assert.Equal(RpcException.Codes.Client.TRANSPORT_FAILURE, Assert.Throws<RpcRuntimeException>(() => Proxy<Shop>(wrongPath).stock("x")).getCode());
        }

        [Fact]
        public void SecondServerOnSamePortFailsToStart()
        {
            URL url = Start(HttpXmlRpcServer.createHttpServerWithHostName("localhost", FreePort(), "/"));
            HttpXmlRpcServer second = HttpXmlRpcServer.createHttpServerWithHostName("localhost", url.getPort().intValue(), "/");
            // The failed startup throws a server TRANSPORT_FAILURE and leaves the second server
            // not running.
            Assert.Equal(RpcException.Codes.Server.TRANSPORT_FAILURE, Assert.Throws<RpcException>(() => second.startup()).getCode());
            Assert.False(second.isRunning());
        }

        // Job 3: the key file is a PKCS#12 store made with openssl (legacy PBE, which Mono reads).
        [Fact]
        public void HttpsServerAnswersEasyClientAndRefusesUntrustedCertificate()
        {
            // A private folder for this run holds the key material, and finally deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "httpxmlrpc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string keyStore = Path.Combine(dir, "server.p12");
            try
            {
                Openssl("req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=localhost", dir);
                Openssl("pkcs12 -export -in cert.pem -inkey key.pem -out server.p12 -passout pass:storepw -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1", dir);
                // The same store file and password are passed for both of the store arguments.
                URL url = Start(HttpXmlRpcServer.createHttpsServerWithHostName("localhost", FreePort(), "/xml-rpc", keyStore, "storepw", keyStore, "storepw"));
                // Assert.Same works because the protocol values are single enum constants,
                // compared by reference.
                Assert.Same(URL.Protocol.https, url.getProtocol());

                // An ehttps address reaches the server despite the self-signed certificate, while
                // the https address that the server returns is refused.
                URL easy = new URL(URL.Protocol.ehttps, "localhost", url.getPort(), "/xml-rpc");
                Assert.Equal(2, ((java.lang.Integer)Proxy<Shop>(easy).order("tea", 2).get("count")).intValue());
                RpcRuntimeException refused = Assert.Throws<RpcRuntimeException>(() => Proxy<Shop>(url).order("tea", 2));
                Assert.Equal(RpcException.Codes.Client.TRANSPORT_FAILURE, refused.getCode());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        internal static void Openssl(string arguments, string dir)
        {
            // Only stderr is redirected, so its text can go into the failure message.
            ProcessStartInfo start = new ProcessStartInfo("openssl", arguments) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                // Reads stderr to the end before WaitForExit, so a full pipe cannot leave openssl
                // blocked while this thread waits for it to exit.
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, "openssl " + arguments + ": " + error);
            }
        }
    }
}
