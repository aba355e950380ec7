namespace Cyteren.Ms.Outlook.Uci.Model
{
  /// <summary>
  /// A call in progress.
  /// </summary>
  public class Call
  {
    public string CallId { get; set; }
    public CallState State { get; set; }
    public string CallerNumber { get; set; }
    public string CalledNumber { get; set; }
  }
}
