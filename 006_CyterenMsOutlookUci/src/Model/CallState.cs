namespace Cyteren.Ms.Outlook.Uci.Model
{
  /// <summary>
  /// State of a call as the add-in shows it.
  /// </summary>
  public enum CallState
  {
    Requested,
    Proceeding,
    Connected,
    Hangup
  }
}
