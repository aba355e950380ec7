/*
 * Carries a call's id, state and number to CallController's handlers.
 */
using System;

namespace Cyteren.Ms.Outlook.Uci.Model
{
  public class CallEventArgs : EventArgs
  {
    public string Id { get; set; }
    public CallState State { get; set; }
    public string Number { get; set; }
  }
}
