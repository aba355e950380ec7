/*
 * Tests the XMPP connection layer and XML-RPC over XMPP against a live XMPP server at Host and
 * Port. They cover client login with and without SSL, and the error codes for a wrong password and
 * for a host that cannot be resolved. The reconnect test restarts the server through the start
 * script, then runs the connector's reconnect task by reflection. The round-trip test sends calls
 * from a client proxy to a server-side registry holding EchoService, and checks both the echoed
 * result and the returned fault. Each session gets a fresh random resource, so its full JID is
 * distinct.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.smack;
using de.cyteren.com.xmpp.smack;
using Xunit;

namespace Backend.Tests
{
	/// <summary>
	/// XMPP transport against the Prosody that stubs/xmpp/start-prosody.sh runs (XMPP_HOST, XMPP_PORT;
	/// accounts test/test and cyteren.xmpp.uci/cyteren.xmpp.uci). One collection, since a test restarts the server.
	/// </summary>
	[Collection("Prosody")]
	public class XmppTests
	{
		private static readonly string Host = Environment.GetEnvironmentVariable("XMPP_HOST") ?? "localhost";
		/// <summary>
		/// int.Parse runs at type initialisation, so a non-numeric XMPP_PORT makes every test in
		/// the class fail.
		/// </summary>
		private static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("XMPP_PORT") ?? "15222");

		public interface IEchoService
		{
			string echo(string text);
			string fail(string message);
		}

		public class EchoService : IEchoService
		{
			public string echo(string text) { return "echo:" + text; }
			public string fail(string message) { throw new java.lang.IllegalArgumentException(message); }
		}

		/// <summary>
		/// "t" plus the first 8 hex digits of a dash-free GUID, for example "t3f9a0c12".
		/// </summary>
		private static string UniqueResource() { return "t" + Guid.NewGuid().ToString("N").Substring(0, 8); }

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ClientWithNewConnectionLogsIn(bool useSsl)
		{
			string resource = UniqueResource();
			XmppXmlRpcClient client = XmppXmlRpcClient.createWithNewConnection("test", resource, "test", Host, Port, useSsl, false, false);
			client.open();
			try
			{
				// The domain part is expected to be localhost whatever Host says, so the server
				// must serve that domain.
				Assert.Equal("test@localhost/" + resource, client.getJid().toString());
			}
			finally
			{
				client.close();
			}
			// The connection object stays reachable after close, which lets the test check that it
			// was really dropped.
			Assert.False(client.getConnection().isConnected());
		}

		[Fact]
		public void WrongPasswordFailsWithCode3()
		{
			XmppConnector connector = new XmppConnector("test", UniqueResource(), "wrong", Host, Port, true, false, false);
			XmppConnectionException ex = Assert.Throws<XmppConnectionException>(() => connector.connect());
			Assert.Equal(XmppConnectionException.Codes.AUTHENTICATION_FAILED, ex.getCode());
			// Disconnect after the failed connect releases whatever part of the connection was set
			// up.
			connector.disconnect();
		}

		[Fact]
		public void UnknownHostFailsWithCode2()
		{
			// A label over 63 characters cannot be resolved, and the resolver fails without asking DNS.
			XmppConnector connector = new XmppConnector("test", UniqueResource(), "test", new string('x', 64) + ".invalid", Port, false, false, false);
			XmppConnectionException ex = Assert.Throws<XmppConnectionException>(() => connector.connect());
			Assert.Equal(XmppConnectionException.Codes.UNKNOWN_HOST, ex.getCode());
		}

		[Fact]
		public void ReconnectTimerLogsInAgainAfterServerRestart()
		{
			XmppConnector connector = new XmppConnector("test", UniqueResource(), "test", Host, Port, false, true, false);
			connector.connect();
			try
			{
				RunProsodyScript("restart");
				// Polls for up to 50 × 100 ms = 5 s until the connector notices that the server
				// went away.
				for (int i = 0; i < 50 && connector.isConnected(); i++)
				{
					Thread.Sleep(100);
				}
				Assert.False(connector.isConnected());
				// The timer's task, run at once instead of waiting 60 s for the timer.
				Type taskType = typeof(XmppConnector).Assembly.GetType("de.cyteren.com.xmpp.smack.ReconnectTimerTask");
				// ReconnectTimerTask is not public, so it is built through its non-public instance
				// constructor, with the connector as its only argument.
				java.util.TimerTask task = (java.util.TimerTask)Activator.CreateInstance(taskType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { connector }, null);
				task.run();
				// The assertion directly follows run, so it relies on run reconnecting before it
				// returns.
				Assert.True(connector.isConnected());
			}
			finally
			{
				connector.disconnect();
			}
		}

		[Fact]
		public void XmlRpcCallReachesServerAndFaultComesBack()
		{
			string serverResource = UniqueResource();
			XmppXmlRpcServer server = XmppXmlRpcServer.createWithNewConnection("cyteren.xmpp.uci", serverResource, "cyteren.xmpp.uci", Host, Port, true, false, false);
			RpcProcessorRegistry registry = new RpcProcessorRegistry();
			registry.registerStatefulType(new EchoService(), typeof(IEchoService));
			server.setRegistry(registry);
			server.startup();
			XmppXmlRpcClient client = XmppXmlRpcClient.createWithNewConnection("test", UniqueResource(), "test", Host, Port, false, false, false);
			try
			{
				client.open();
				IEchoService proxy = (IEchoService)client.createRpcProxy(typeof(IEchoService), "cyteren.xmpp.uci", serverResource);
				// The <, > and & characters check XML escaping in both the request and the
				// response.
				Assert.Equal("echo:a <b> & c", proxy.echo("a <b> & c"));
				// The server-side exception comes back as a fault and is rethrown on the client as
				// the same Java exception type, keeping its message.
				java.lang.IllegalArgumentException fault = Assert.Throws<java.lang.IllegalArgumentException>(() => proxy.fail("bad input"));
				Assert.Equal("bad input", fault.getMessage());
				client.setDefaultXmlRpcServerJid("cyteren.xmpp.uci", serverResource);
				// With a default server JID set, a proxy created without a JID reaches the same
				// server.
				Assert.Equal("echo:x", ((IEchoService)client.createRpcProxy(typeof(IEchoService))).echo("x"));
			}
			finally
			{
				client.close();
				server.shutdown();
			}
		}

		private static void RunProsodyScript(string argument)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs/xmpp/start-prosody.sh")))
			{
				// TrimEnd('/') makes GetDirectoryName drop the last path segment rather than just
				// a trailing slash.
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			}
			using (Process process = Process.Start(new ProcessStartInfo("bash", Path.Combine(dir, "stubs/xmpp/start-prosody.sh") + " " + argument) { UseShellExecute = false }))
			{
				// Waits at most 30 s, and a non-zero exit code fails the test.
				Assert.True(process.WaitForExit(30000), "start-prosody.sh did not finish");
				Assert.Equal(0, process.ExitCode);
			}
		}
	}
}
