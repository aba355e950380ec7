/*
 * Tells CallController's handlers whether the UCI connection is up.
 */
using System;

namespace Cyteren.Ms.Outlook.Uci.Model
{
  public class ConnectionStateChangedEventArgs : EventArgs
  {
    public bool IsConnected { get; set; }
  }
}
