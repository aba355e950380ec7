using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using de.cyteren.integration.uci.net.v21.client;
using ucpserver;
using Xunit;

namespace Backend.Tests
{
	/// <summary>
	/// The tray client's local IPC service (UciServer), reached from another process by the tray program's
	/// command-line dialer ("CyterenWinClient.exe PlaceCall &lt;number&gt;"). UciNetProxy, over the same channel,
	/// is tested through the office add-in's UciClient (OutlookUciClientTests).
	/// </summary>
	[Collection("Prosody")]
	public class UciIpcTests
	{
		[Fact]
		public void DialerPlacesCallThroughUciServer()
		{
			UcpServerStandIn standIn = UciControllerTests.StartStandIn();
			UciController controller = new UciController();
			BlockingCollection<bool> connection = new BlockingCollection<bool>();
			BlockingCollection<IDictionary<string, object>> callStates = new BlockingCollection<IDictionary<string, object>>();
			controller.ConnectionStarted += service =>
			{
				service.ReceiveConnectionState += connection.Add;
				service.ReceiveCallState += callStates.Add;
			};
			controller.StartRemotingServices();
			try
			{
				// Without a connection UciServer throws UciOutOfServiceException: WINCLIENT_NOT_CONNECTED.
				Assert.Equal(3, WinClientTests.RunDialer("0301234567").Item1);
				UciControllerTests.Connect(controller);
				Assert.True(UciControllerTests.Take(connection));
				Tuple<int, string> dialed = WinClientTests.RunDialer("0301234567");
				Assert.Equal(0, dialed.Item1);
				Assert.Equal(dialed.Item2, UciControllerTests.Take(callStates)["id"]);
			}
			finally
			{
				controller.StopConnection();
				controller.StopRemotingServices();
				standIn.stop();
			}
		}
	}
}
