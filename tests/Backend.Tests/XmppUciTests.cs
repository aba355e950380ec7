/*
 * Runs a UCI client against UcpServerStandIn, which serves in-process over XMPP. The server
 * configuration is read from ucpserver.properties next to the test binaries. It is then given the
 * test login, a phone entry and the XMPP host and port, and XmppUcpServing is added before start.
 * The client proxy is built from a property map that names the XMPP transport configurator.
 * UciEventRecorder collects the call events, which the test asserts in order. A second test checks
 * that an application name containing non-ASCII letters is refused.
 */
using System;
using System.IO;
using de.cyteren.integration.uci.v21.client;
using de.cyteren.integration.uci.v21.client.transport;
using ucpserver;
using Xunit;

namespace Backend.Tests
{
	/// <summary>
	/// UCI over XMPP: the UCP server stand-in serves in-process over the Prosody that
	/// stubs/xmpp/start-prosody.sh runs (XMPP_HOST, XMPP_PORT), with that server's account test/test
	/// added to its logins.
	/// </summary>
	[Collection("Prosody")]
	public class XmppUciTests
	{
		private static readonly string Host = Environment.GetEnvironmentVariable("XMPP_HOST") ?? "localhost";
		/// <summary>
		/// Kept as a string because the values in the transport property map are strings.
		/// </summary>
		private static readonly string Port = Environment.GetEnvironmentVariable("XMPP_PORT") ?? "15222";

		private static java.util.Map Configuration(string applicationName)
		{
			java.util.Map properties = new java.util.HashMap();
			// "$Configurator" is the JVM binary name of the nested Configurator class.
			properties.put("ucpTransportFactory.configuratorClass", "de.cyteren.integration.uci.v21.client.transport.XmppUcpTransportFactory$Configurator");
			properties.put("xmppUcpTransportFactory.serverHost", Host);
			properties.put("xmppUcpTransportFactory.serverPort", Port);
			properties.put("xmppUcpTransportFactory.useSsl", "true");
			properties.put("xmppUcpTransportFactory.applicationName", applicationName);
			return properties;
		}

		[Fact]
		public void CallPlacedOverXmppReportsItsStatesAndHangsUp()
		{
			java.util.Properties configuration = UcpServerStandIn.loadConfiguration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ucpserver.properties"));
			configuration.put("account.test", "test");
			configuration.put("phones.test", "test-desk:301");
			configuration.put("callStepDelay", "20");
			configuration.put("xmpp.serverHost", Host);
			configuration.put("xmpp.serverPort", Port);
			UcpServerStandIn standIn = new UcpServerStandIn(configuration);
			// The XMPP serving must be added before start so that it is running when the client
			// connects.
			standIn.addServing(new XmppUcpServing(standIn, configuration));
			standIn.start();
			UciEventRecorder client = new UciEventRecorder();
			// A GUID in the application name keeps each run's name distinct.
			UciProxy proxy = UciProxyFactory.createFromPropertiesMap(Configuration("CYTEREN-Client-" + Guid.NewGuid())).createUciProxy(client, "test", "test");
			try
			{
				proxy.open();
				string call = proxy.placeCallWithPhone("0301234567", null, null);
				// WaitFor skips ahead to REQUESTED, and each Next after it must match the
				// following state in order.
				client.WaitFor("call " + call + " REQUESTED");
				Assert.Equal("call " + call + " RINGBACK", client.Next());
				Assert.Equal("call " + call + " CONNECTED", client.Next());
				Assert.True(proxy.hangupCall(call));
				Assert.Equal("call " + call + " HANGUP", client.Next());
				// Listed at once, though XML-RPC carries its dates to the second.
				Assert.Equal(call, ((java.util.Map)proxy.getCallList(null, null, null, null, null, null, 0, 50).get(0)).get("id"));
			}
			finally
			{
				// The proxy is closed before the server stops, so its session ends while the
				// server is still up.
				proxy.close();
				standIn.stop();
			}
		}

		[Fact]
		public void ApplicationNameWithOtherCharactersIsRefused()
		{
			// Java's \w, which the name rule means, knows no letters beyond ASCII.
			Assert.Throws<java.lang.IllegalArgumentException>(() => UciProxyFactory.createFromPropertiesMap(Configuration("Büro-Client")));
		}
	}
}
