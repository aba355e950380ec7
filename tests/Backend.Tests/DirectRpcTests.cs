/*
 * Tests for the direct RPC transport. Each test gets a fresh registry holding a CalculatorImpl and
 * a SecuredImpl, started as a DirectRpcServer under its own name. Proxies are built through Proxy,
 * whose callback token can carry a credential that CredentialConverter turns into a Caller.
 * CalculatorClientView reuses the "calc" name with signatures that differ from Calculator, so
 * calls through it reach the error paths whose codes the tests check. Dispose shuts the server
 * down after each test.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using ikvm.@internal;
using IKVM.Attributes;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// divide names this exception in its Throws attribute and root does not;
    /// DeclaredExceptionArrivesAsItselfAndUndeclaredAsRpcRuntimeException depends on that
    /// difference.
    /// </summary>
    [Serializable]
    public class CalcException : java.lang.Exception
    {
        public CalcException(string message) : base(message) { }
        protected CalcException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// x travels under the name "px" and label under its own name. notSent has no RpcValue, so
    /// TranslatedValueArrivesFieldForField expects it to be null on whichever side receives the
    /// object.
    /// </summary>
    public class Point : java.lang.Object
    {
        [RpcValue("px")] public int x;
        [RpcValue] public string label;
        public string notSent;
    }

    /// <summary>
    /// The auth token that CredentialConverter returns for "secret"; SecuredImpl reads its name
    /// back.
    /// </summary>
    public class Caller : java.lang.Object, RpcAuthToken
    {
        public readonly string name;
        public Caller(string name) { this.name = name; }
    }

    /// <summary>
    /// Procedures register as "calc." plus the RpcProcedure name, or plus the method name when
    /// there is none; add becomes "calc.sum".
    /// </summary>
    [RpcInterface("calc")]
    public interface Calculator
    {
        [RpcProcedure("sum")] int add(int a, int b);
        /// <summary>
        /// Asynchronous, so the proxy call must return before remember runs; the first test depends
        /// on this.
        /// </summary>
        [RpcAsynchronous(true)] void remember(string text);
        [Throws(new[] { "Backend.Tests.CalcException" })] int divide(int a, int b);
        int root(int a);
        string fail(string kind);
        [RpcValueTranslation(true)] Point mirror(Point point);
    }

    /// <summary>Client-side views that do not match what the server registered.</summary>
    [RpcInterface("calc")]
    public interface CalculatorClientView
    {
        /// <summary>
        /// Declaring RpcException makes the client throw a checked RpcException, not
        /// RpcRuntimeException, when the target server is not found.
        /// </summary>
        [Throws(new[] { "de.cyteren.com.rpc.RpcException" })] int add(int a, int b);
        int fail(string kind);
        /// <summary>
        /// Asynchronous with a result, which the client rejects with RETURN_TYPE_INVALID.
        /// </summary>
        [RpcAsynchronous(true)] int asyncWithResult();
        void missing();
        /// <summary>
        /// sumAsText and sumOfThree both hit the server's calc.sum, one with the wrong result type
        /// and one with three arguments instead of two.
        /// </summary>
        [RpcProcedure("sum")] string sumAsText(int a, int b);
        [RpcProcedure("sum")] int sumOfThree(int a, int b, int c);
    }

    /// <summary>
    /// Only registered in RegistrationClashRollsBackOnlyTheNewProcessors; its return values are
    /// never reached.
    /// </summary>
    public class ClientViewImpl : java.lang.Object, CalculatorClientView
    {
        public int add(int a, int b) => 0;
        public int fail(string kind) => 0;
        public int asyncWithResult() => 0;
        public void missing() { }
        public string sumAsText(int a, int b) => null;
        public int sumOfThree(int a, int b, int c) => 0;
    }

    /// <summary>
    /// Calls need a Caller token. With no converter enabled they fail with AUTH_CONVERTER_MISSING.
    /// </summary>
    [RpcAuthRequired(typeof(Caller))]
    public interface Secured
    {
        string whoAmI();
    }

    public class CalculatorImpl : java.lang.Object, Calculator
    {
        /// <summary>
        /// gate stays closed, so remember blocks until the test opens it after the proxy call has
        /// returned; done tells the test that remember has finished.
        /// </summary>
        public readonly ManualResetEvent gate = new ManualResetEvent(false), done = new ManualResetEvent(false);
        public volatile string remembered;
        public volatile bool gateWasOpen;
        public Point received;
        public int add(int a, int b) => a + b;
        /// <summary>
        /// WaitOne returns false after 10 s without the gate, so gateWasOpen is false when the call
        /// ran synchronously and blocked the test before it could open the gate.
        /// </summary>
        public void remember(string text) { gateWasOpen = gate.WaitOne(10000); remembered = text; done.Set(); }
        public int divide(int a, int b) { if (b == 0) throw new CalcException("division by zero"); return a / b; }
        public int root(int a) { if (a < 0) throw new CalcException("negative"); return (int)Math.Sqrt(a); }
        public string fail(string kind) { throw new java.lang.IllegalStateException(kind); }
        /// <summary>
        /// Keeps the received Point for the assertions. It returns a new Point with x doubled and
        /// "!" appended, and sets notSent so the test can check that the field does not travel
        /// back.
        /// </summary>
        public Point mirror(Point point) { received = point; return new Point { x = point.x * 2, label = point.label + "!", notSent = "server" }; }
    }

    public class SecuredImpl : java.lang.Object, Secured
    {
        /// <summary>
        /// Reads the token of the request being served; outside a request, the auth test expects
        /// IllegalStateException.
        /// </summary>
        public string whoAmI() => ((Caller)RpcAuth.getCurrentAuthToken()).name;
    }

    /// <summary>Knows the caller whose callback token carries the credential "secret"; throws for "boom".</summary>
    public class CredentialConverter : java.lang.Object, RpcAuthTokenConverter
    {
        public RpcAuthToken convert(RpcTransportToken token)
        {
            // "boom" throws, giving AUTH_CONVERTER_EXCEPTION. "secret" gives alice. Any other
            // credential, including none, gives null, which the server reports as AUTH_UNKNOWN.
            string credential = ((DirectTransportToken)token).getCredential();
            if (credential == "boom") throw new java.lang.IllegalStateException("converter broke");
            return credential == "secret" ? new Caller("alice") : null;
        }
        public RpcTransportToken convert(RpcAuthToken token) => null;
        public java.lang.Class getTransportType() => ClassLiteral<DirectTransportToken>.Value;
        public java.lang.Class getAuthType() => ClassLiteral<Caller>.Value;
    }

    public class DirectRpcTests : IDisposable
    {
        /// <summary>
        /// Static so that every test instance gets a distinct name (test.direct.1, test.direct.2,
        /// …), because a server name already in use is rejected. Interlocked keeps the count right
        /// if instances are made on several threads.
        /// </summary>
        private static int serverCount;
        private readonly string serverName = "test.direct." + Interlocked.Increment(ref serverCount);
        private readonly RpcProcessorRegistry registry = new RpcProcessorRegistry();
        private readonly CalculatorImpl calculator = new CalculatorImpl();
        private readonly DirectRpcServer server;

        public DirectRpcTests()
        {
            registry.registerStatefulType(calculator, ClassLiteral<Calculator>.Value);
            registry.registerStatefulType(new SecuredImpl(), ClassLiteral<Secured>.Value);
            server = DirectRpcServer.createWithServerName(serverName);
            server.setRegistry(registry);
            server.startup();
        }

        public void Dispose() { server.shutdown(); }

        /// <summary>
        /// target defaults to this test's server, and "test.nobody" names no server. The credential
        /// rides on the callback token, which is the token CredentialConverter reads.
        /// </summary>
        private T Proxy<T>(string target = null, string credential = null)
        {
            DirectRpcClient client = DirectRpcClient.createWithDefaultAndCallbackServer(new DirectTransportToken(target ?? serverName), new DirectTransportToken("test.callback", credential));
            return (T)client.createRpcProxy(ClassLiteral<T>.Value);
        }

        // Job 1
        [Fact]
        public void ProxyCallsRegisteredObjectAndAsynchronousCallDoesNotWait()
        {
            Calculator proxy = Proxy<Calculator>();
            // The registry holds the procedure name "calc.sum", not the method name add.
            Assert.Contains("calc.sum", registry.getRegisteredIdentifiers().toArray());
            Assert.Equal(5, proxy.add(2, 3));
            // Object's methods stay local: a proxy equals itself only.
            Assert.True(proxy.Equals(proxy) && !proxy.Equals(Proxy<Calculator>()) && proxy.GetHashCode() == proxy.GetHashCode() && proxy.ToString() != null);

            // Returns while remember is still blocked on the closed gate; only then does the test
            // open the gate.
            proxy.remember("later");
            calculator.gate.Set();
            Assert.True(calculator.done.WaitOne(10000));
            Assert.True(calculator.gateWasOpen);
            Assert.Equal("later", calculator.remembered);

            // No server is registered as "test.nobody", so the client fails with a client-side
            // code.
            RpcRuntimeException ex = Assert.Throws<RpcRuntimeException>(() => Proxy<Calculator>("test.nobody").add(1, 1));
            Assert.Equal(RpcException.Codes.Client.DIRECT_SERVER_NOT_REGISTERED, ex.getCode());
        }

        // Job 2
        [Fact]
        public void DeclaredExceptionArrivesAsItselfAndUndeclaredAsRpcRuntimeException()
        {
            Calculator proxy = Proxy<Calculator>();
            Assert.Equal("division by zero", Assert.Throws<CalcException>(() => proxy.divide(1, 0)).getMessage());
            // root does not declare CalcException, so the exception arrives wrapped. The test
            // finds it two causes deep, under APPLICATION_EXCEPTION.
            RpcRuntimeException ex = Assert.Throws<RpcRuntimeException>(() => proxy.root(-1));
            Assert.Equal(RpcException.Codes.Server.APPLICATION_EXCEPTION, ex.getCode());
            Assert.IsType<CalcException>(ex.getCause().getCause());
        }

        // Job 3
        [Fact]
        public void TranslatedValueArrivesFieldForField()
        {
            // Traced: x 21 reaches the server as 21 and comes back as 42; label "p" comes back as
            // "p!"; notSent is null on arrival at both ends.
            Point sent = new Point { x = 21, label = "p", notSent = "client" };
            Point back = Proxy<Calculator>().mirror(sent);
            // The server must receive a copy, not the client's object.
            Assert.NotSame(sent, calculator.received);
            Assert.Equal(21, calculator.received.x);
            Assert.Equal("p", calculator.received.label);
            Assert.Null(calculator.received.notSent);
            Assert.Equal(42, back.x);
            Assert.Equal("p!", back.label);
            Assert.Null(back.notSent);
        }

        // Job 4
        [Fact]
        public void AuthenticatedCallSeesCallersTokenAndUnknownCallerFails()
        {
            // Authentication is switched on after startup, and it still takes effect.
            server.enableAuthentication(new CredentialConverter());
            Assert.Equal("alice", Proxy<Secured>(credential: "secret").whoAmI());
            RpcRuntimeException ex = Assert.Throws<RpcRuntimeException>(() => Proxy<Secured>().whoAmI());
            Assert.Equal(RpcException.Codes.Server.AUTH_UNKNOWN, ex.getCode());
            // Runs outside any request, so there is no current token.
            Assert.Throws<java.lang.IllegalStateException>(() => RpcAuth.getCurrentAuthToken());
        }

        [Fact]
        public void AuthenticationFailsWithoutConverterAndWhenConverterThrows()
        {
            // No converter has been enabled yet in this test.
            Assert.Equal(RpcException.Codes.Server.AUTH_CONVERTER_MISSING, Assert.Throws<RpcRuntimeException>(() => Proxy<Secured>(credential: "secret").whoAmI()).getCode());
            server.enableAuthentication(new CredentialConverter());
            Assert.Equal(RpcException.Codes.Server.AUTH_CONVERTER_EXCEPTION, Assert.Throws<RpcRuntimeException>(() => Proxy<Secured>(credential: "boom").whoAmI()).getCode());
        }

        [Fact]
        public void UncheckedProcedureExceptionArrivesAsItself()
        {
            // Unlike root's undeclared checked exception, an unchecked one is not wrapped.
            Assert.Equal("bad", Assert.Throws<java.lang.IllegalStateException>(() => Proxy<Calculator>().fail("bad")).getMessage());
        }

        [Fact]
        public void DeclaredRpcExceptionIsThrownAsRpcException()
        {
            // Same failure as the unknown target in the first test, but thrown as the checked
            // RpcException that add declares.
            RpcException ex = Assert.Throws<RpcException>(() => Proxy<CalculatorClientView>("test.nobody").add(1, 2));
            Assert.Equal(RpcException.Codes.Client.DIRECT_SERVER_NOT_REGISTERED, ex.getCode());
        }

        [Fact]
        public void ProcedureMissingOnServerFails()
        {
            RpcRuntimeException ex = Assert.Throws<RpcRuntimeException>(() => Proxy<CalculatorClientView>().missing());
            Assert.Equal(RpcException.Codes.Server.PROCEDURE_NOT_AVAILABLE, ex.getCode());
        }

        [Fact]
        public void ProcedureCalledWithWrongArgumentsFails()
        {
            RpcRuntimeException ex = Assert.Throws<RpcRuntimeException>(() => Proxy<CalculatorClientView>().sumOfThree(1, 2, 3));
            Assert.Equal(RpcException.Codes.Server.PROCEDURE_EXECUTION_FAILED, ex.getCode());
        }

        [Fact]
        public void AsynchronousProcedureWithResultIsRejected()
        {
            // The client-side code shows this is refused before anything is sent.
            RpcException ex = Assert.Throws<RpcException>(() => Proxy<CalculatorClientView>().asyncWithResult());
            Assert.Equal(RpcException.Codes.Client.RETURN_TYPE_INVALID, ex.getCode());
        }

        [Fact]
        public void ResultOfWrongTypeIsRejected()
        {
            // The server returns the int 3, which cannot be returned as a string.
            RpcRuntimeException ex = Assert.Throws<RpcRuntimeException>(() => Proxy<CalculatorClientView>().sumAsText(1, 2));
            Assert.Equal(RpcException.Codes.Client.RETURN_TYPE_MISMATCH, ex.getCode());
        }

        [Fact]
        public void SecondServerWithSameNameIsRejected()
        {
            // serverName is still held by the server this test's constructor started.
            RpcException ex = Assert.Throws<RpcException>(() => DirectRpcServer.createWithServerName(serverName).startup());
            Assert.Equal(RpcException.Codes.Server.DIRECT_SERVER_ALREADY_REGISTERED, ex.getCode());
        }

        [Fact]
        public void ClientWithoutDefaultServerCannotCreateProxy()
        {
            // A null default token only fails once a proxy is made without a target.
            DirectRpcClient client = DirectRpcClient.createWithDefaultAndCallbackServer(null, null);
            Assert.Equal(RpcException.Codes.Client.DEFAULT_SERVER_TOKEN_MISSING, Assert.Throws<RpcException>(() => client.createRpcProxy(ClassLiteral<Calculator>.Value)).getCode());
        }

        [Fact]
        public void RegistrationClashRollsBackOnlyTheNewProcessors()
        {
            // ClientViewImpl shares calc.fail and calc.sum with Calculator. The test expects only
            // the newly added names (calc.add, calc.missing) to be dropped, and calc.fail to stay
            // registered.
            Assert.Throws<java.lang.IllegalArgumentException>(() => registry.registerStatefulType(new ClientViewImpl(), ClassLiteral<CalculatorClientView>.Value));
            java.util.Set identifiers = registry.getRegisteredIdentifiers();
            Assert.False(identifiers.contains("calc.add") || identifiers.contains("calc.missing"));
            Assert.True(identifiers.contains("calc.fail"));
        }
    }
}
