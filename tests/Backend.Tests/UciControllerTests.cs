using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using de.cyteren.integration.uci.net.v21.client;
using de.cyteren.integration.uci.net.v21.remoting.server;
using ucpserver;
using Xunit;

namespace Backend.Tests
{
	/// <summary>
	/// UciController over XMPP against the Prosody of stubs/xmpp and the UCP server stand-in (in-process, account
	/// test/test).
	/// </summary>
	[Collection("Prosody")]
	public class UciControllerTests
	{
		/// <summary>
		/// The environment variables let the tests reach another XMPP host and port. A non-numeric
		/// XMPP_PORT makes int.Parse throw during type initialisation, which fails every test that
		/// uses this class.
		/// </summary>
		private static readonly string Host = Environment.GetEnvironmentVariable("XMPP_HOST") ?? "localhost";
		private static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("XMPP_PORT") ?? "15222");
		private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

		/// <summary>
		/// Each phone is written as id:number, separated by commas. The default gives a single
		/// phone, test-desk, and its calls show 301 as the caller number.
		/// </summary>
		internal static UcpServerStandIn StartStandIn(string phones = "test-desk:301")
		{
			// The base configuration is read from the output directory, and the values below
			// override it.
			java.util.Properties configuration = UcpServerStandIn.loadConfiguration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ucpserver.properties"));
			configuration.put("account.test", "test");
			configuration.put("name.test", "Test User");
			configuration.put("phones.test", phones);
			configuration.put("callStepDelay", "50");
			configuration.put("xmpp.serverHost", Host);
			configuration.put("xmpp.serverPort", Port.ToString());
			UcpServerStandIn standIn = new UcpServerStandIn(configuration);
			standIn.addServing(new XmppUcpServing(standIn, configuration));
			standIn.start();
			return standIn;
		}

		internal static void Connect(UciController controller, string password = "test", string host = null)
		{
			// The first argument gets a fresh eight-character hex suffix from a new Guid on every
			// call, so two connections never share that name.
			controller.StartConnectionUsingUcpOverXmpp("Backend-Tests-" + Guid.NewGuid().ToString("N").Substring(0, 8), host ?? Host, Port, true, "test", password);
		}

		internal static T Take<T>(BlockingCollection<T> collection)
		{
			// This returns as soon as an item arrives. If nothing arrives within 20 seconds, the
			// assert fails with "nothing arrived" instead of blocking the test.
			Assert.True(collection.TryTake(out T item, Wait), "nothing arrived");
			return item;
		}

		[Fact]
		public void ConnectionPlacesCallAndReportsItsStates()
		{
			UcpServerStandIn standIn = StartStandIn();
			UciController controller = new UciController();
			BlockingCollection<UciService> started = new BlockingCollection<UciService>(), stopped = new BlockingCollection<UciService>();
			BlockingCollection<bool> connection = new BlockingCollection<bool>();
			BlockingCollection<IDictionary<string, object>> callStates = new BlockingCollection<IDictionary<string, object>>();
			// The handlers are attached inside ConnectionStarted, before any state can arrive, so
			// even the first connection state is recorded.
			controller.ConnectionStarted += service =>
			{
				started.Add(service);
				service.ReceiveConnectionState += connection.Add;
				service.ReceiveCallState += callStates.Add;
			};
			controller.ConnectionStopped += stopped.Add;
			try
			{
				Connect(controller);
				UciService uciService = Take(started);
				Assert.True(Take(connection));
				string callId = uciService.PlaceCallWithPhone("0301234567", "", "");
				foreach (string state in new[] { "REQUESTED", "RINGBACK", "CONNECTED" })
				{
					IDictionary<string, object> callState = Take(callStates);
					Assert.Equal(new object[] { callId, state, "301", "Test User", "0301234567", "" },
						new[] { callState["id"], callState["state"], callState["callerNumber"], callState["callerName"], callState["calledNumber"], callState["calledName"] });
				}
				// Stopping must first report the connection as false, and then raise
				// ConnectionStopped with the same service that started.
				controller.StopConnection();
				Assert.False(Take(connection));
				Assert.Same(uciService, Take(stopped));
			}
			finally
			{
				// This also runs after the stop above, so the test relies on a second stop being
				// harmless.
				controller.StopConnection();
				standIn.stop();
			}
		}

		[Fact]
		public void StartingAgainReplacesTheConnection()
		{
			UcpServerStandIn standIn = StartStandIn();
			UciController controller = new UciController();
			BlockingCollection<UciService> started = new BlockingCollection<UciService>(), stopped = new BlockingCollection<UciService>();
			controller.ConnectionStarted += started.Add;
			controller.ConnectionStopped += stopped.Add;
			try
			{
				Connect(controller);
				UciService first = Take(started);
				// Connecting while already connected must raise ConnectionStopped for the old
				// service and then ConnectionStarted for a different one.
				Connect(controller);
				Assert.Same(first, Take(stopped));
				Assert.NotSame(first, Take(started));
			}
			finally
			{
				controller.StopConnection();
				standIn.stop();
			}
		}

		/// <summary>
		/// Queues every posted callback instead of running it, so the test decides when and on
		/// which thread the controller's events are delivered.
		/// </summary>
		private sealed class QueueContext : SynchronizationContext
		{
			internal readonly BlockingCollection<Action> posted = new BlockingCollection<Action>();

			public override void Post(SendOrPostCallback callback, object state) { posted.Add(() => callback(state)); }
		}

		[Fact]
		public void EventsArriveThroughTheCreatingThreadsSynchronizationContext()
		{
			QueueContext context = new QueueContext();
			// The context is installed only while the controller is constructed, so the controller
			// captures it. It is then reset, so the test thread and later tests run without it.
			SynchronizationContext.SetSynchronizationContext(context);
			UciController controller;
			try
			{
				controller = new UciController();
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(null);
			}
			BlockingCollection<UciConnectionFailedException> errors = new BlockingCollection<UciConnectionFailedException>();
			controller.ConnectionStarted += service => service.ReceiveConnectionError += errors.Add;
			try
			{
				Connect(controller, "wrong");
				// Nothing can arrive in errors before a posted callback runs, because the queued
				// callbacks have not been run yet.
				Assert.Empty(errors);
				// Runs the first queued callback on the test thread. The wrong password's error
				// code 3 must come through this callback.
				Take(context.posted)();
				Assert.Equal(3, Take(errors).Code);
			}
			finally
			{
				controller.StopConnection();
			}
		}

		[Fact]
		public void WrongPasswordRaisesConnectionErrorWithCode3()
		{
			// The test expects code 3 for a wrong password.
			Assert.Equal(3, FirstConnectionError("wrong", Host).Code);
		}

		[Fact]
		public void UnreachableHostRaisesConnectionErrorWithCode1Or2()
		{
			// A label over 63 characters cannot be resolved, and the resolver fails without asking DNS.
			Assert.InRange(FirstConnectionError("test", new string('x', 64) + ".invalid").Code, 1, 2);
		}

		/// <summary>
		/// Uses a fresh controller each time. The error comes from the started service's
		/// ReceiveConnectionError, so the handler is attached in ConnectionStarted, and the
		/// connection is stopped even when Take fails.
		/// </summary>
		private static UciConnectionFailedException FirstConnectionError(string password, string host)
		{
			UciController controller = new UciController();
			BlockingCollection<UciConnectionFailedException> errors = new BlockingCollection<UciConnectionFailedException>();
			controller.ConnectionStarted += service => service.ReceiveConnectionError += errors.Add;
			try
			{
				Connect(controller, password, host);
				return Take(errors);
			}
			finally
			{
				controller.StopConnection();
			}
		}
	}
}
