using System;
using System.Collections.Concurrent;
using System.Linq;
using Cyteren.Ms.Outlook.Uci;
using Cyteren.Ms.Outlook.Uci.Model;
using de.cyteren.integration.uci.net.v21.client;
using ucpserver;
using Xunit;

namespace Backend.Tests
{
	/// <summary>
	/// The office add-in's UciClient against a running UciController with its IPC service, connected over the
	/// Prosody of stubs/xmpp to the UCP server stand-in (in-process, account test/test). The add-in runs in an
	/// AppDomain of its own, so that its requests and events cross the IPC channel as from another process.
	/// </summary>
	[Collection("Prosody")]
	public class OutlookUciClientTests
	{
		/// <summary>The add-in's side: a UciClient, with its CallController's events recorded as text.</summary>
		public class AddIn : MarshalByRefObject
		{
			private readonly BlockingCollection<string> events = new BlockingCollection<string>();
			private UciClient client;

			public void Open()
			{
				CallController callController = new CallController();
				callController.CallStateChanged += (sender, e) => events.Add("call " + e.Id + " " + e.State + " " + e.Number);
				callController.IncomingCall += (sender, e) => events.Add("incoming " + e.Id + " " + e.State + " " + e.Number);
				callController.ConnectionStateChanged += (sender, e) => events.Add("connected " + e.IsConnected);
				client = new UciClient(callController);
			}

			public void PlaceCall(string number, string callId) { client.PlaceCall(number, callId); }
			public void HangUpCall(string callId) { client.HangUpCall(callId); }
			public string[] GetAllPhones() { return client.GetAllPhones().ToArray(); }
			public string[] GetAllActiveCalls() { return client.GetAllActiveCalls().Select(call => call.CallId + " " + call.State + " " + call.CallerNumber + " " + call.CalledNumber).ToArray(); }
			public bool IsConnected() { return client.IsConnected(); }
			public void Close() { client.Close(); }

			public void WaitFor(string expected)
			{
				while (true)
				{
					// An assertion's exception could not cross back to the test's domain.
					if (!events.TryTake(out string next, 20000))
						throw new TimeoutException("no event " + expected);
					if (next == expected)
						return;
				}
			}
		}

		/// <summary>
		/// Runs the test with the stand-in serving, the controller's IPC service started and the add-in open;
		/// connected says whether the controller is logged in at the stand-in first.
		/// </summary>
		private static void Run(bool connected, Action<UcpServerStandIn, UciController, AddIn> test)
		{
			UcpServerStandIn standIn = UciControllerTests.StartStandIn("test-desk:301,test-soft:321");
			UciController controller = new UciController();
			controller.StartRemotingServices();
			AppDomain domain = AppDomain.CreateDomain("Outlook add-in", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				AddIn addIn = (AddIn)domain.CreateInstanceAndUnwrap(typeof(AddIn).Assembly.FullName, typeof(AddIn).FullName);
				addIn.Open();
				if (connected)
				{
					UciControllerTests.Connect(controller);
					// The service state comes first, then the connection state once logged in.
					addIn.WaitFor("connected False");
					addIn.WaitFor("connected True");
				}
				test(standIn, controller, addIn);
				addIn.Close();
			}
			finally
			{
				AppDomain.Unload(domain);
				controller.StopConnection();
				controller.StopRemotingServices();
				standIn.stop();
			}
		}

		[Fact]
		public void PlaceCallReportsTheMappedStates()
		{
			Run(true, (standIn, controller, addIn) =>
			{
				addIn.PlaceCall("0301234567", "outlook-1");
				addIn.WaitFor("call outlook-1 Requested 0301234567");
				// RINGBACK maps to Proceeding.
				addIn.WaitFor("call outlook-1 Proceeding 0301234567");
				addIn.WaitFor("call outlook-1 Connected 0301234567");
			});
		}

		[Fact]
		public void HangUpCallEndsTheCall()
		{
			Run(true, (standIn, controller, addIn) =>
			{
				addIn.PlaceCall("0301234567", "outlook-2");
				addIn.WaitFor("call outlook-2 Connected 0301234567");
				addIn.HangUpCall("outlook-2");
				addIn.WaitFor("call outlook-2 Hangup ");
				Assert.Empty(addIn.GetAllActiveCalls());
			});
		}

		[Fact]
		public void GetAllPhonesListsThePhonesAndNoneWithoutTheTrayProgram()
		{
			Run(true, (standIn, controller, addIn) =>
			{
				Assert.Equal(new[] { "test-desk", "test-soft" }, addIn.GetAllPhones());
				// The tray program ends.
				controller.StopConnection();
				controller.StopRemotingServices();
				Assert.Empty(addIn.GetAllPhones());
			});
		}

		[Fact]
		public void GetAllActiveCallsListsTheCallsInProgress()
		{
			Run(true, (standIn, controller, addIn) =>
			{
				addIn.PlaceCall("0301234567", "outlook-4");
				addIn.WaitFor("call outlook-4 Connected 0301234567");
				Assert.Equal(new[] { "outlook-4 Connected 301 0301234567" }, addIn.GetAllActiveCalls());
			});
		}

		[Fact]
		public void ConnectionStateFollowsTheTrayProgramsConnection()
		{
			Run(false, (standIn, controller, addIn) =>
			{
				Assert.False(addIn.IsConnected());
				UciControllerTests.Connect(controller);
				// The service starts before its login: connected only once both are up.
				addIn.WaitFor("connected False");
				addIn.WaitFor("connected True");
				Assert.True(addIn.IsConnected());
				controller.StopConnection();
				addIn.WaitFor("connected False");
				Assert.False(addIn.IsConnected());
			});
		}

		[Fact]
		public void RingingCallRaisesIncomingCallWithTheCallersNumber()
		{
			Run(true, (standIn, controller, addIn) =>
			{
				standIn.execute("ring test 0409876543");
				addIn.WaitFor("incoming call-1 Proceeding 0409876543");
			});
		}
	}
}
