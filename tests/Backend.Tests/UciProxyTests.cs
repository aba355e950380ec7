using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.services.filetransfer.agent;
using de.cyteren.integration.uci.ucp.v20;
using de.cyteren.integration.uci.ucp.v21.server;
using de.cyteren.integration.uci.v21;
using de.cyteren.integration.uci.v21.client;
using de.cyteren.integration.uci.v21.client.transport;
using de.cyteren.integration.uci.v21.messages.events;
using ucpserver;
using Xunit;

namespace Backend.Tests
{
    /// <summary>A caller's client object: records every event it receives, and can fail on call states.</summary>
    public class UciEventRecorder : java.lang.Object, UciCommunicationCallEvents, UciCommunicationFaxEvents, UciProxyConnectionEvents
    {
        /// <summary>
        /// Each event is stored as text such as "call &lt;id&gt; &lt;state&gt;". The collection
        /// lets the delivering thread add events while the test takes them.
        /// </summary>
        public readonly BlockingCollection<string> events = new BlockingCollection<string>();
        /// <summary>
        /// Set on the test thread and read in receiveCallState on whichever thread delivers call
        /// states.
        /// </summary>
        public volatile bool failOnCallState;

        public void receiveCallState(java.util.Map state)
        {
            events.Add("call " + state.get("id") + " " + state.get("state"));
            // The state is recorded before the throw, so
            // FailingClientHandlerDoesNotStopLaterEvents still sees each state it expects.
            if (failOnCallState) throw new java.lang.IllegalStateException("client broke");
        }

        public void receiveFaxState(java.util.Map state) => events.Add("fax " + state.get("id") + " " + state.get("state"));
        public void receiveConnectionState(bool connected) => events.Add("connected " + connected);
        public void receiveConnectionError(UcpConnectionFailedException error) => events.Add("error " + error.getCode());

        public string Next()
        {
            // Waits up to 10 seconds, then fails the test instead of blocking.
            Assert.True(events.TryTake(out string next, 10000), "no event arrived");
            return next;
        }

        public void WaitFor(string expected)
        {
            // Discards earlier events until the expected one arrives. If nothing arrives within 10
            // seconds, Next fails the test.
            while (Next() != expected) { }
        }
    }

    /// <summary>Records the files whose upload completed, in order.</summary>
    public class UploadRecorder : FiletransferAgentEventListenerHelper
    {
        public readonly List<string> completed = new List<string>();
        /// <summary>
        /// Files are added in completion order. The fax test expects cover.txt before letter.pdf.
        /// </summary>
        public override void onCompletion(FiletransferCompletedEvent e) => completed.Add(e.getFile().getFilename());
    }

    /// <summary>A UcpServer a caller hands to the UcpServerWrapper transport: the logging dummy, with the connection answers a test sets.</summary>
    public class WrappedUcpServer : LoggingDummyUcpServer
    {
        /// <summary>
        /// By default login and the service setup both succeed. loggedOut records whether the proxy
        /// called logout, which is checked after the services are refused.
        /// </summary>
        public bool loginResult = true, servicesResult = true, loggedOut;
        /// <summary>
        /// A failure that is set takes precedence over the matching result.
        /// </summary>
        public Exception loginFailure, servicesFailure;

        public WrappedUcpServer() : base("wrapped") { }

        public override java.util.List getPhoneIds()
        {
            java.util.List ids = new java.util.ArrayList();
            ids.add("wrapped-phone");
            return ids;
        }

        /// <summary>
        /// Uses a C# throw expression: when loginFailure is set, the call throws it instead of
        /// returning loginResult.
        /// </summary>
        public override bool login() => loginFailure == null ? loginResult : throw loginFailure;
        public override bool setProvidedServices(java.util.List names) => servicesFailure == null ? servicesResult : throw servicesFailure;
        /// <summary>
        /// The assignment records the logout and also returns true.
        /// </summary>
        public override bool logout() => loggedOut = true;
    }

    public class WrappedUcpServerFactory : java.lang.Object, UcpServerWrapperUcpTransportFactory.UcpServerFactory
    {
        /// <summary>
        /// Used when the configuration names a server factory class instead of a server class.
        /// </summary>
        public UcpServer createUcpServer() => new WrappedUcpServer();
    }

    /// <summary>The UCI proxy as a caller uses it, against the UCP server stand-in over the direct transport.</summary>
    public class UciProxyTests : IDisposable
    {
        /// <summary>
        /// Namespace prefix for the transport configurators. The "$" in the names below is the
        /// separator for nested classes in the library's binary class names.
        /// </summary>
        private const string Transport = "de.cyteren.integration.uci.v21.client.transport.";
        /// <summary>
        /// Static, so each proxy created by Direct gets a distinct application name across all
        /// instances: "tests-1", then "tests-2", and so on.
        /// </summary>
        private static int applicationCount;
        private readonly UcpServerStandIn standIn;
        private readonly DirectUcpServing direct;
        private readonly UciEventRecorder client = new UciEventRecorder();
        private readonly List<UciProxy> proxies = new List<UciProxy>();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "uciproxy-" + Guid.NewGuid().ToString("N"));
        private readonly string pdf, text;

        public UciProxyTests()
        {
            java.util.Properties configuration = UcpServerStandIn.loadConfiguration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ucpserver.properties"));
            configuration.put("callStepDelay", "20");
            configuration.put("faxSendDelay", "20");
            standIn = new UcpServerStandIn(configuration);
            direct = new DirectUcpServing(standIn);
            standIn.addServing(direct);
            standIn.start();
            Directory.CreateDirectory(folder);
            pdf = Path.Combine(folder, "letter.pdf");
            text = Path.Combine(folder, "cover.txt");
            // Writes 9000 bytes that count from 0 to 255 and wrap around, since (byte)256 is 0.
            // The fax test compares the server's copy of this file byte for byte.
            File.WriteAllBytes(pdf, Enumerable.Range(0, 9000).Select(i => (byte)i).ToArray());
            File.WriteAllText(text, "Please see the letter.");
        }

        public void Dispose()
        {
            // This includes proxies that were never opened or whose open failed.
            foreach (UciProxy proxy in proxies) proxy.close();
            standIn.stop();
            Directory.Delete(folder, true);
        }

        private UciProxy Track(UciProxy proxy)
        {
            proxies.Add(proxy);
            return proxy;
        }

        private static UciProxyFactory Configured(string configurator, params string[] keysAndValues)
        {
            java.util.Map properties = new java.util.HashMap();
            // A null configurator leaves the key out entirely, which is one of the configuration
            // failures the tests check.
            if (configurator != null) properties.put("ucpTransportFactory.configuratorClass", configurator);
            // The arguments are read as key and value pairs. An odd count makes the last key's
            // value index go out of range.
            for (int i = 0; i < keysAndValues.Length; i += 2) properties.put(keysAndValues[i], keysAndValues[i + 1]);
            return UciProxyFactory.createFromPropertiesMap(properties);
        }

        private UciProxy Direct(string loginId, string password, object eventClient)
        {
            string application = "tests-" + Interlocked.Increment(ref applicationCount);
            // Each proxy gets its own application name, for example "tests-3", and is tracked so
            // it is closed on Dispose.
            return Track(Configured(Transport + "DirectUcpTransportFactory$Configurator", "directUcpTransportFactory.applicationName", application).createUciProxy(eventClient, loginId, password));
        }

        private UciProxy Opened()
        {
            UciProxy proxy = Direct("alice", "alice-pw", client);
            proxy.open();
            // Opening must report "connected True" as the very first event, so the later event
            // asserts start from a clean queue.
            Assert.Equal("connected True", client.Next());
            return proxy;
        }

        private int OpenFails(WrappedUcpServer server)
        {
            UciProxy proxy = Track(UciProxyFactory.createWithTransportFactory(new UcpServerWrapperUcpTransportFactory(server)).createUciProxy(client, "alice", ""));
            // Returns the code of the exception that open throws. The same failure also reaches
            // the shared recorder as an "error" event, which FailedLoginStepsGiveTheirCodes reads
            // afterwards.
            return Assert.Throws<UcpConnectionFailedException>(() => proxy.open()).getCode();
        }

        private static string Get(java.util.List list, int index, string key) => (string)((java.util.Map)list.get(index)).get(key);

        /// <summary>
        /// Joins the "id" of each entry in list order; two voicemails listed newest first give
        /// "vm-2 vm-1".
        /// </summary>
        private static string Ids(java.util.List list) => string.Join(" ", list.toArray().Select(entry => ((java.util.Map)entry).get("id")));

        // The reconnect task runs every 30 s; the tests run it themselves.
        private static void RunReconnectTask(UciProxy proxy)
        {
            // Reads the proxy's private connection manager and builds its private nested
            // ReconnectTask, with the manager as the only constructor argument. run() then
            // executes the task synchronously on the test thread. Renaming either member breaks
            // this helper.
            object manager = proxy.GetType().GetField("uciProxyConnectionRequests", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(proxy);
            Type task = manager.GetType().GetNestedType("ReconnectTask", BindingFlags.NonPublic);
            ((java.util.TimerTask)Activator.CreateInstance(task, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { manager }, null)).run();
        }

        // Job 1
        [Fact]
        public void ConfiguratorClassPicksTheTransport()
        {
            // The logging dummy transport needs no server and answers with a fixed fax URL.
            Assert.Equal("xxx://invalid.test.url/forFax", Track(Configured(Transport + "LoggingDummyUcpTransportFactory$Configurator").createUciProxy("alice", "")).getFaxFileUrl("fax-1"));
            foreach (string key in new[] { "ucpServerClass", "ucpServerFactoryClass" })
            {
                // Both keys must produce a working wrapper transport: ucpServerClass names the
                // server class, and ucpServerFactoryClass names its factory. Either way
                // getPhoneIds gives the wrapped server's single phone, shown in list toString
                // format.
                UciProxyFactory wrapper = Configured(Transport + "UcpServerWrapperUcpTransportFactory$Configurator", "ucpServerWrapperUcpTransportFactory." + key, "Backend.Tests.WrappedUcpServer" + (key == "ucpServerClass" ? "" : "Factory"));
                Assert.Equal("[wrapped-phone]", Track(wrapper.createUciProxy("alice", "")).getPhoneIds().ToString());
            }
            string file = Path.Combine(folder, "uci-proxy.properties");
            // The file holds the same keys as the map, one key=value pair per line, and leads to
            // the direct transport with alice's two phones.
            File.WriteAllText(file, "ucpTransportFactory.configuratorClass=" + Transport + "DirectUcpTransportFactory$Configurator\ndirectUcpTransportFactory.applicationName=tests-file\n");
            Assert.Equal("[alice-desk, alice-soft]", Track(UciProxyFactory.createFromPropertiesFile(file).createUciProxy("alice", "alice-pw")).getPhoneIds().ToString());

            // A missing configurator, an empty one, and a class that is not a configurator all
            // fail when the factory is created, before any proxy exists.
            foreach (string configurator in new[] { null, "", "de.cyteren.integration.uci.v21.client.UciProxyFactory" })
                Assert.Throws<UciProxyConfigurationFailedException>(() => Configured(configurator));
        }

        // Job 2
        [Fact]
        public void ConnectionOpensRefusesAWrongPasswordAndComesBackAfterTheServerWasGone()
        {
            UciProxy proxy = Opened();
            Assert.True(proxy.getConnectionState());

            UciEventRecorder refusedClient = new UciEventRecorder();
            // The refused proxy has its own recorder, so its error event does not mix with the
            // open proxy's events.
            UciProxy refused = Direct("alice", "wrong", refusedClient);
            // A wrong password must throw AUTHENTICATION_FAILED from open and also send it to the
            // client as "error 3".
            Assert.Equal(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, Assert.Throws<UcpConnectionFailedException>(() => refused.open()).getCode());
            Assert.Equal("error 3", refusedClient.Next());

            standIn.stop();
            Assert.Equal("connected False", client.Next());
            Assert.False(proxy.getConnectionState());
            standIn.start();
            RunReconnectTask(proxy);
            Assert.Equal("connected True", client.Next());

            // Closing the proxy reports the disconnection to the client as well.
            proxy.close();
            Assert.Equal("connected False", client.Next());
            Assert.False(proxy.getConnectionState());
        }

        // Job 3
        [Fact]
        public void PlacedCallReportsItsStatesAndHangupEndsIt()
        {
            UciProxy proxy = Opened();
            // The call is placed from alice-soft, whose number 221 the call state then shows as
            // the caller.
            string id = proxy.placeCallWithPhone("0301234567", "alice-soft", "");
            Assert.Equal(new[] { "REQUESTED", "RINGBACK", "CONNECTED" }.Select(state => "call " + id + " " + state), new[] { client.Next(), client.Next(), client.Next() });
            // The Java list's toString shows exactly one active call.
            Assert.Equal("[" + id + "]", proxy.getCallIds().ToString());
            java.util.Map state = proxy.getCallState(id);
            Assert.Equal("CONNECTED 221 0301234567", state.get("state") + " " + state.get("callerNumber") + " " + state.get("calledNumber"));

            // After the hangup, the client gets HANGUP and the proxy lists no active calls.
            Assert.True(proxy.hangupCall(id));
            Assert.Equal("call " + id + " HANGUP", client.Next());
            Assert.True(proxy.getCallIds().isEmpty());
        }

        // Job 4
        [Fact]
        public void FaxIsRegisteredItsFilesUploadedAndItIsSent()
        {
            UciProxy proxy = Opened();
            UploadRecorder uploads = new UploadRecorder();
            // Both the cover text and the PDF are uploaded, and the listener records each file as
            // its upload completes.
            string id = proxy.sendFax("0309876543", "", text, pdf, uploads);
            Assert.Equal(new[] { "WAITING", "SENDING", "SENT" }.Select(state => "fax " + id + " " + state), new[] { client.Next(), client.Next(), client.Next() });
            Assert.Equal(new[] { "cover.txt", "letter.pdf" }, uploads.completed);
            Assert.Equal("SENT", proxy.getFaxState(id).get("state"));

            // The async variant takes a null cover text and no listener, and still reports the
            // same three states.
            string sentLater = proxy.sendFaxAsync("0309876543", "", null, pdf);
            Assert.Equal(new[] { "WAITING", "SENDING", "SENT" }.Select(state => "fax " + sentLater + " " + state), new[] { client.Next(), client.Next(), client.Next() });

            // A null PDF name is rejected with the same "empty" message used for an empty name.
            Assert.Equal("pdfFilename=empty", Assert.Throws<java.lang.IllegalArgumentException>(() => proxy.sendFax("0309876543", "", text, null)).getMessage());
        }

        // Job 5
        [Fact]
        public void ListsAndSettingsHoldWhatWasPlacedSentAndSet()
        {
            UciProxy proxy = Opened();
            // Both calls are hung up at once, so they appear only in the call list and not among
            // the active calls.
            string first = proxy.placeCallWithPhone("0301111111", "alice-desk", "");
            proxy.hangupCall(first);
            string second = proxy.placeCallWithPhone("0302222222", "alice-desk", "");
            proxy.hangupCall(second);
            // With -3 and 0 as the last two arguments the list holds only the newest call. With 0
            // and 10 it holds both calls, newest first.
            Assert.Equal(second, Ids(proxy.getCallList(null, null, null, null, null, null, -3, 0)));
            Assert.Equal(second + " " + first, Ids(proxy.getCallList(null, null, null, null, null, null, 0, 10)));
            // A date one hour in the future, in the second argument, leaves no entries.
            Assert.True(proxy.getCallList(null, new java.util.Date(DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeMilliseconds()), null, null, null, null, 0, 10).isEmpty());
            Assert.True(proxy.deleteCallListEntry(second));
            Assert.Equal(first, Ids(proxy.getCallList(null, null, null, null, null, null, 0, 10)));

            string fax = proxy.sendFax("0309876543", "", null, pdf);
            client.WaitFor("fax " + fax + " SENT");
            // The fax file URL is a file URI whose local file must match the uploaded PDF byte for
            // byte.
            Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(new Uri(proxy.getFaxFileUrl(fax)).LocalPath));
            // After the move, the fax is only in the ARCHIVE folder. After the delete, it is gone
            // from every folder.
            Assert.True(proxy.moveFaxListEntry(fax, FaxListEntryFolder.ARCHIVE));
            Assert.True(proxy.getFaxList(null, null, FaxListEntryFolder.SENT, null, null, 0, 10).isEmpty());
            Assert.Equal(fax, Ids(proxy.getFaxList(null, null, FaxListEntryFolder.ARCHIVE, null, null, 0, 10)));
            Assert.True(proxy.deleteFaxListEntry(fax));
            Assert.True(proxy.getFaxList(null, null, null, null, null, 0, 10).isEmpty());

            Assert.Equal("vm-2 vm-1", Ids(proxy.getVoicemailList(null, null, null, null, null, null, 0, 10)));
            Assert.Equal("file:///var/spool/ucp/alice-vm/1.wav", proxy.getVoicemailFileUrl("vm-1"));
            Assert.True(proxy.moveVoicemailListEntry("vm-1", VoicemailListEntryFolder.ARCHIVE));
            Assert.Equal("vm-1", Ids(proxy.getVoicemailList(null, null, "alice-vm", VoicemailListEntryFolder.ARCHIVE, null, null, 0, 10)));
            Assert.True(proxy.deleteVoicemailListEntry("vm-2"));
            Assert.Equal("vm-1", Ids(proxy.getVoicemailList(null, null, null, null, null, null, 0, 10)));

            Assert.Equal("alice-vm Alice voicemail", Get(proxy.getMailboxes(), 0, "id") + " " + Get(proxy.getMailboxes(), 0, "name"));
            Assert.True(proxy.callMailboxWithNumber("alice-vm", "0170123456"));
            Assert.True(proxy.callMailboxWithPhone("alice-vm", "alice-soft"));
            Assert.True(proxy.callVoicemailWithNumber("vm-1", "0170123456"));
            Assert.True(proxy.callVoicemailWithPhone("vm-1", "alice-desk"));
            // All four mailbox and voicemail calls go to 8201. The caller is either the given
            // number or the chosen phone's number (201 for the desk phone, 221 for the soft
            // phone). Sorting makes the check independent of the order of the active calls.
            Assert.Equal(new[] { "0170123456 8201", "0170123456 8201", "201 8201", "221 8201" },
                proxy.getCallIds().toArray().Select(call => proxy.getCallState((string)call)).Select(state => state.get("callerNumber") + " " + state.get("calledNumber")).OrderBy(call => call));

            // The first listed setting is switched on with setRedirectSetting. A one-entry BUSY
            // list is then passed to setRedirectSettings. The final read still lists all three
            // types, each enabled.
            java.util.Map setting = (java.util.Map)proxy.getRedirectSettings(null, null, null).get(0);
            setting.put("isEnabled", java.lang.Boolean.TRUE);
            Assert.True(proxy.setRedirectSetting(setting));
            java.util.List busy = new java.util.ArrayList();
            java.util.Map onBusy = new java.util.HashMap();
            foreach (string[] pair in new[] { new[] { "type", "BUSY" }, new[] { "calledNumber", "201" }, new[] { "destinationType", "MAILBOX" }, new[] { "destination", "alice-vm" } })
                onBusy.put(pair[0], pair[1]);
            onBusy.put("isEnabled", java.lang.Boolean.TRUE);
            busy.add(onBusy);
            Assert.True(proxy.setRedirectSettings(busy));
            java.util.List settings = proxy.getRedirectSettings(null, null, null);
            Assert.Equal("UNCONDITIONAL true, NOANSWER true, BUSY true", string.Join(", ", settings.toArray().Cast<java.util.Map>().Select(s => s.get("type") + " " + s.get("isEnabled"))));
        }

        // Job 6
        [Fact]
        public void ServerErrorDetachesAndALostLinkIsNotConnected()
        {
            UciProxy proxy = Opened();
            // A request the server rejects throws UcpException, whose message names the unknown
            // call, and detaches the proxy. The next request reconnects it, and each step reports
            // the connection state.
            Assert.Contains("no-such-call", Assert.Throws<UcpException>(() => proxy.hangupCall("no-such-call")).getMessage());
            Assert.Equal("connected False", client.Next());
            Assert.Equal(2, proxy.getPhoneIds().size());
            Assert.Equal("connected True", client.Next());

            // Only the direct serving stops. The request then throws UcpNotConnectedException, a
            // kind of UcpException, and reports the lost link.
            direct.stop();
            Assert.IsType<UcpNotConnectedException>(Assert.ThrowsAny<UcpException>(() => proxy.getPhoneIds()));
            Assert.Equal("connected False", client.Next());
        }

        [Fact]
        public void ArgumentsAreCheckedBeforeTheServerIsContacted()
        {
            // This proxy is never opened. Each argument error must be thrown before any
            // connection, which leaves the state false and the recorder empty.
            UciProxy proxy = Direct("alice", "alice-pw", client);
            Assert.Equal("destinationNumber=empty", Assert.Throws<java.lang.IllegalArgumentException>(() => proxy.placeCallWithPhone("", "alice-desk", "")).getMessage());
            Assert.Equal("originatingNumber=empty", Assert.Throws<java.lang.IllegalArgumentException>(() => proxy.placeCallWithNumber("0301234567", null, "")).getMessage());
            Assert.Equal("destinationFolder=null", Assert.Throws<java.lang.IllegalArgumentException>(() => proxy.moveFaxListEntry("fax-1", null)).getMessage());
            Assert.Equal("faxNumber=empty", Assert.Throws<java.lang.IllegalArgumentException>(() => proxy.sendFax("", "", null, pdf)).getMessage());
            Assert.False(proxy.getConnectionState());
            Assert.Empty(client.events);

            UciProxyFactory factory = Configured(Transport + "LoggingDummyUcpTransportFactory$Configurator");
            // The factory rejects an empty login but only a null password. OpenFails passes an
            // empty password without error.
            Assert.Equal("loginId=empty", Assert.Throws<java.lang.IllegalArgumentException>(() => factory.createUciProxy("", "pw")).getMessage());
            Assert.Equal("password=null", Assert.Throws<java.lang.IllegalArgumentException>(() => factory.createUciProxy("alice", null)).getMessage());
        }

        [Fact]
        public void ConfigurationErrorsAreConfigurationFailures()
        {
            Assert.Throws<UciProxyConfigurationFailedException>(() => Configured("no.such.Configurator"));
            Assert.StartsWith("Could not find properties file", Assert.Throws<UciProxyConfigurationFailedException>(() => UciProxyFactory.createFromPropertiesFile(Path.Combine(folder, "missing.properties"))).getMessage());
            // The direct configurator without an application name is a configuration failure. The
            // name "tests/1" is rejected with IllegalArgumentException instead.
            Assert.Throws<UciProxyConfigurationFailedException>(() => Configured(Transport + "DirectUcpTransportFactory$Configurator"));
            Assert.Throws<java.lang.IllegalArgumentException>(() => Configured(Transport + "DirectUcpTransportFactory$Configurator", "directUcpTransportFactory.applicationName", "tests/1"));
            Assert.StartsWith("None of the configuration properties", Assert.Throws<UciProxyConfigurationFailedException>(() => Configured(Transport + "UcpServerWrapperUcpTransportFactory$Configurator")).getMessage());
            // Naming the factory class under the server-class key fails.
            Assert.Throws<UciProxyConfigurationFailedException>(() => Configured(Transport + "UcpServerWrapperUcpTransportFactory$Configurator", "ucpServerWrapperUcpTransportFactory.ucpServerClass", "Backend.Tests.WrappedUcpServerFactory"));
        }

        [Fact]
        public void FailedLoginStepsGiveTheirCodes()
        {
            // Login returning false gives LOGIN_FAILED. Refused services give
            // SETTING_SERVICES_FAILED, and the proxy then logs out. An exception while setting the
            // services gives the same code. An RPC "procedure not available" during login gives
            // NO_UCP_SERVER.
            Assert.Equal(UcpConnectionFailedException.Codes.LOGIN_FAILED, OpenFails(new WrappedUcpServer { loginResult = false }));
            WrappedUcpServer refusingServices = new WrappedUcpServer { servicesResult = false };
            Assert.Equal(UcpConnectionFailedException.Codes.SETTING_SERVICES_FAILED, OpenFails(refusingServices));
            Assert.True(refusingServices.loggedOut);
            Assert.Equal(UcpConnectionFailedException.Codes.SETTING_SERVICES_FAILED, OpenFails(new WrappedUcpServer { servicesFailure = new UcpException("session gone") }));
            Assert.Equal(UcpConnectionFailedException.Codes.NO_UCP_SERVER, OpenFails(new WrappedUcpServer { loginFailure = new RpcRuntimeException(new RpcException(RpcException.Codes.Server.PROCEDURE_NOT_AVAILABLE, "no login")) }));
            // The recorder receives these failures as codes 5, 6, 6 and 4, in the order the opens
            // were attempted.
            Assert.Equal(new[] { "error 5", "error 6", "error 6", "error 4" }, new[] { client.Next(), client.Next(), client.Next(), client.Next() });
        }

        [Fact]
        public void ReconnectTaskProbesADeadLinkAndReconnectsWhenTheServerIsBack()
        {
            UciProxy proxy = Opened();
            // On a live link the task sends no event.
            RunReconnectTask(proxy);
            Assert.Empty(client.events);

            // After the direct serving stops, the task reports "connected False" and then error
            // code 1. Once the serving restarts, the next run reconnects.
            direct.stop();
            RunReconnectTask(proxy);
            Assert.Equal(new[] { "connected False", "error 1" }, new[] { client.Next(), client.Next() });
            direct.start();
            RunReconnectTask(proxy);
            Assert.Equal("connected True", client.Next());
        }

        [Fact]
        public void RequestBeforeOpenConnects()
        {
            // The proxy was never opened. The first request opens the connection itself and
            // reports it.
            UciProxy proxy = Direct("alice", "alice-pw", client);
            Assert.Equal(2, proxy.getPhoneIds().size());
            Assert.Equal("connected True", client.Next());
            Assert.True(proxy.getConnectionState());
        }

        [Fact]
        public void FailingClientHandlerDoesNotStopLaterEvents()
        {
            UciProxy proxy = Opened();
            // The recorder now throws on every call state. All three states must still arrive, and
            // the connection must stay up.
            client.failOnCallState = true;
            string id = proxy.placeCallWithPhone("0301234567", "", "");
            Assert.Equal(new[] { "REQUESTED", "RINGBACK", "CONNECTED" }.Select(state => "call " + id + " " + state), new[] { client.Next(), client.Next(), client.Next() });
            Assert.True(proxy.getConnectionState());
        }

        [Fact]
        public void FaxWhosePdfCannotBeReadStaysWaiting()
        {
            UciProxy proxy = Opened();
            string missing = Path.Combine(folder, "missing.pdf");
            // The unreadable PDF fails the upload with FILE_IO_FAILURE, but by then the fax is
            // already registered. Its WAITING event carries the id as the second word, and its
            // state stays WAITING.
            Assert.Equal(FiletransferFailedEvent.Codes.FILE_IO_FAILURE, Assert.Throws<FiletransferFailedException>(() => proxy.sendFax("0309876543", "", null, missing)).getReasonCode());
            string waiting = client.Next();
            Assert.Equal("WAITING", proxy.getFaxState(waiting.Split(' ')[1]).get("state"));

            // The async variant throws nothing to the caller. It returns the id, and the fax
            // likewise stops at WAITING.
            string later = proxy.sendFaxAsync("0309876543", "", null, missing);
            Assert.Equal("fax " + later + " WAITING", client.Next());
        }
    }
}
