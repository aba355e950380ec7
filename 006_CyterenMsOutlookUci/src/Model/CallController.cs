using System;

namespace Cyteren.Ms.Outlook.Uci.Model
{
  /// <summary>
  /// Raises what the UciClient receives as events for the add-in. The events come on the UCI client's
  /// remoting threads.
  /// </summary>
  public class CallController
  {
    public event EventHandler<CallEventArgs> CallStateChanged;
    public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;
    public event EventHandler<CallEventArgs> IncomingCall;

    public void OnCallStateChanged(CallEventArgs e)
    {
      CallStateChanged?.Invoke(this, e);
    }

    public void OnConnectionStateChanged(ConnectionStateChangedEventArgs e)
    {
      ConnectionStateChanged?.Invoke(this, e);
    }

    public void OnIncomingCall(CallEventArgs e)
    {
      IncomingCall?.Invoke(this, e);
    }
  }
}
