/*
 * Runs the UCI client from the command line: console handlers on a CallController, a UciClient
 * over it, then a call that is placed, awaited, listed and hung up.
 */
using System;
using System.Threading;
using Cyteren.Ms.Outlook.Uci;
using Cyteren.Ms.Outlook.Uci.Model;

namespace Example
{
  /// <summary>
  /// Does the add-in host's part: calls the number given on the command line through the running tray program,
  /// prints the events, lists the active calls and hangs up.
  /// </summary>
  public static class Program
  {
    public static int Main(string[] args)
    {
      // Without a number, prints usage and exits with 1; a second argument, if given, is passed as
      // the phone id.
      if (args.Length < 1)
      {
        Console.WriteLine("Usage: Example <number> [<phoneId>]");
        return 1;
      }
      // The state handler sets it on a Connected state; Main waits at most 10 seconds for it and
      // goes on either way.
      ManualResetEventSlim connected = new ManualResetEventSlim();
      CallController callController = new CallController();
      callController.ConnectionStateChanged += (sender, e) => Console.WriteLine("Connection state: " + e.IsConnected);
      callController.IncomingCall += (sender, e) => Console.WriteLine("Incoming call " + e.Id + " from " + e.Number);
      callController.CallStateChanged += (sender, e) =>
      {
        Console.WriteLine("Call " + e.Id + " to " + e.Number + ": " + e.State);
        if (e.State == CallState.Connected)
          connected.Set();
      };
      using (UciClient client = new UciClient(callController))
      {
        Console.WriteLine("Connected: " + client.IsConnected());
        Console.WriteLine("Phones: " + string.Join(", ", client.GetAllPhones()));
        // Gives HangUpCall the same id that PlaceCall used, such as outlook-3f9a1c2b: the first 8
        // hex digits of a GUID.
        string callId = "outlook-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        client.PlaceCall(args[0], callId, args.Length > 1 ? args[1] : "");
        connected.Wait(TimeSpan.FromSeconds(10));
        foreach (Call call in client.GetAllActiveCalls())
          Console.WriteLine("Active call " + call.CallId + " from " + call.CallerNumber + " to " + call.CalledNumber + ": " + call.State);
        client.HangUpCall(callId);
        Thread.Sleep(1000);
      }
      return 0;
    }
  }
}
