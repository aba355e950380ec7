using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using de.cyteren.integration.uci.v21.client;
using ucpserver;
using Xunit;

namespace Backend.Tests
{
	/// <summary>
	/// UCI over HTTP: the UCP server stand-in serves in-process over HTTP on a free port, and each
	/// proxy's callback server listens on another.
	/// </summary>
	public class HttpUciTests : IDisposable
	{
		/// <summary>
		/// Loaded from the test output directory; the constructor and the TLS test change keys in
		/// this copy before StartStandIn reads it.
		/// </summary>
		private readonly java.util.Properties configuration = UcpServerStandIn.loadConfiguration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ucpserver.properties"));
		private readonly UciEventRecorder client = new UciEventRecorder();
		private readonly List<UciProxy> proxies = new List<UciProxy>();
		private readonly string folder = Path.Combine(Path.GetTempPath(), "httpuci-" + Guid.NewGuid().ToString("N"));
		private UcpServerStandIn standIn;

		public HttpUciTests()
		{
			configuration.put("callStepDelay", "20");
			configuration.put("http.port", HttpXmlRpcTests.FreePort().ToString());
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			foreach (UciProxy proxy in proxies) proxy.close();
			// standIn is still null if a test ends before StartStandIn runs, for example when an
			// openssl step fails.
			standIn?.stop();
			Directory.Delete(folder, true);
		}

		private void StartStandIn()
		{
			standIn = new UcpServerStandIn(configuration);
			standIn.addServing(new HttpUcpServing(standIn, configuration));
			standIn.start();
		}

		// The HTTP transport's configuration, with a callback server on a free port unless withCallbackServer is false.
		private UciProxyFactory Factory(bool withCallbackServer, params string[] keysAndValues)
		{
			java.util.Map properties = new java.util.HashMap();
			string[] settings = { "ucpTransportFactory.configuratorClass", "de.cyteren.integration.uci.v21.client.transport.HttpUcpTransportFactory$Configurator",
				"httpUcpTransportFactory.serverHost", "localhost", "httpUcpTransportFactory.serverPort", (string)configuration.get("http.port"), "httpUcpTransportFactory.useSsl", "false" };
			if (withCallbackServer)
				settings = settings.Concat(new[] { "httpUcpTransportFactory.applicationHost", "localhost", "httpUcpTransportFactory.applicationPort", HttpXmlRpcTests.FreePort().ToString() }).ToArray();
			// The caller's pairs come last, so when put into the map they replace any default with
			// the same key; for example, useSsl "true" replaces "false".
			settings = settings.Concat(keysAndValues).ToArray();
			// Reads the array two entries at a time; an array of odd length throws
			// IndexOutOfRangeException at its last key.
			for (int i = 0; i < settings.Length; i += 2) properties.put(settings[i], settings[i + 1]);
			return UciProxyFactory.createFromPropertiesMap(properties);
		}

		private UciProxy Keep(UciProxy proxy)
		{
			proxies.Add(proxy);
			return proxy;
		}

		/// <summary>
		/// Every proxy made here logs in as the same user; only the event client, password,
		/// callback server and extra settings differ.
		/// </summary>
		private UciProxy Proxy(object eventClient, string password, bool withCallbackServer, params string[] keysAndValues) => Keep(Factory(withCallbackServer, keysAndValues).createUciProxy(eventClient, "alice", password));

		// Job 2
		[Fact]
		public void CallPlacedOverHttpReportsItsStatesThroughTheCallbackServer()
		{
			StartStandIn();
			UciProxyFactory factory = Factory(true);
			UciProxy proxy = Keep(factory.createUciProxy(client, "alice", "alice-pw"));
			proxy.open();
			// Opening the proxy first produces a connection event.
			Assert.Equal("connected True", client.Next());
			string id = proxy.placeCallWithPhone("0301234567", "alice-soft", "");
			// The three state events are read one after another and compared as a sequence, so a
			// missing or out-of-order state fails the test.
			Assert.Equal(new[] { "REQUESTED", "RINGBACK", "CONNECTED" }.Select(state => "call " + id + " " + state), new[] { client.Next(), client.Next(), client.Next() });
			Assert.True(proxy.hangupCall(id));
			Assert.Equal("call " + id + " HANGUP", client.Next());
			// The first entry of the call list is the call that was just hung up.
			Assert.Equal(id, ((java.util.Map)proxy.getCallList(null, null, null, null, null, null, 0, 50).get(0)).get("id"));

			// A second login through the same factory, whose callback server runs already, gets its events too.
			UciEventRecorder bob = new UciEventRecorder();
			UciProxy bobsProxy = Keep(factory.createUciProxy(bob, "bob", "bob-pw"));
			bobsProxy.open();
			Assert.Equal("connected True", bob.Next());
			string bobsCall = bobsProxy.placeCallWithPhone("0301234567", "bob-desk", "");
			Assert.Equal("call " + bobsCall + " REQUESTED", bob.Next());
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			StartStandIn();
			UciProxy proxy = Proxy(client, "wrong", true);
			Assert.Equal(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, Assert.Throws<UcpConnectionFailedException>(() => proxy.open()).getCode());
			// The refused login also reaches the event client as an error event.
			Assert.Equal("error 3", client.Next());
		}

		[Fact]
		public void WithoutCallbackServerOnlyAProxyWithoutEventsConnects()
		{
			StartStandIn();
			Assert.Equal(2, Proxy(null, "alice-pw", false).getPhoneIds().size());
			UciProxy proxy = Proxy(client, "alice-pw", false);
			UcpConnectionFailedException failure = Assert.Throws<UcpConnectionFailedException>(() => proxy.open());
			Assert.Equal(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, failure.getCode());
			// The same login with an event client fails at open, because this factory has no
			// callback server to receive events.
			Assert.Contains("not been set up to allow reception of server events", failure.ToString());
		}

		// Job 3: the stand-in and the proxy's callback server serve TLS from a key file made for the test. The proxy's https
		// checks certificates the platform way, so the self-signed one is refused until it is trusted, for this test only,
		// by a copy in the user's Mono trust folder (where `cert-sync --user` puts certificates, named by subject hash).
		[Fact]
		public void OverHttpsACallIsPlacedOnceTheStandInsCertificateIsTrusted()
		{
			// Makes a self-signed localhost certificate and key, bundles them into a PKCS#12
			// store, and writes the certificate's subject hash to a file named "hash".
			HttpXmlRpcTests.Openssl("req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=localhost", folder);
			HttpXmlRpcTests.Openssl("pkcs12 -export -in cert.pem -inkey key.pem -out keys.p12 -passout pass:storepw -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1", folder);
			HttpXmlRpcTests.Openssl("x509 -hash -noout -in cert.pem -out hash", folder);
			string keyStore = Path.Combine(folder, "keys.p12");
			configuration.put("http.useSsl", "true");
			configuration.put("http.keyStorePath", keyStore);
			configuration.put("http.keyStorePassword", "storepw");
			StartStandIn();
			string[] overHttps = { "httpUcpTransportFactory.useSsl", "true", "httpUcpTransportFactory.keyStorePath", keyStore, "httpUcpTransportFactory.keyStorePassword", "storepw" };
			// Before the certificate is trusted, the TLS handshake fails, and the proxy reports
			// this as TRANSPORT_FAILURE.
			UcpConnectionFailedException refused = Assert.Throws<UcpConnectionFailedException>(() => Proxy(null, "alice-pw", true, overHttps).open());
			Assert.Equal(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, refused.getCode());
			Assert.Contains("TLS handshake with localhost failed", refused.ToString());
			string newCerts = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs");
			// Remembers whether the new-certs folder already existed, so that cleanup deletes it
			// only if this test created it.
			string made = Directory.Exists(newCerts) ? null : newCerts;
			// The file name is the subject hash plus ".0"; CreateDirectory also creates any
			// missing parent folders.
			string trusted = Path.Combine(Directory.CreateDirectory(Path.Combine(newCerts, "Trust")).FullName, File.ReadAllText(Path.Combine(folder, "hash")).Trim() + ".0");
			// File.Copy throws if a file with that name is already in the trust folder.
			File.Copy(Path.Combine(folder, "cert.pem"), trusted);
			try
			{
				UciProxy proxy = Proxy(client, "alice-pw", true, overHttps);
				proxy.open();
				Assert.Equal("connected True", client.Next());
				string id = proxy.placeCallWithPhone("0301234567", "alice-soft", "");
				Assert.Equal("call " + id + " REQUESTED", client.Next());
			}
			finally
			{
				// Runs even when an assertion fails, so the certificate is never left behind in
				// the user's trust folder.
				File.Delete(trusted);
				if (made != null) Directory.Delete(made, true);
			}
		}
	}
}
