using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Cyteren.Integration.Uci.V20.Client;
using Cyteren.Ms.Outlook.Uci.Model;

namespace Cyteren.Ms.Outlook.Uci
{
  internal class UciClient : UciNetProxyClientConnection, UciClientConnection, UciClientCommunicationCall, IDisposable
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    private readonly CallController _callController;
    private UciNetProxy _proxy;
    // The last reported states. The service counts as available until told otherwise, since its
    // connection states only arrive while it runs.
    private bool _serviceAvailable = true;
    private bool _connectionState;


    /// <summary>
    /// Initializes a new UciClient.
    /// </summary>
    /// <param name="callController"></param>
    public UciClient(CallController callController)
    {
      // This is assigned before the proxy is created, because the proxy receives this instance and
      // its callbacks use _callController.
      _callController = callController;
      try
      {
        _proxy = new UciNetProxy(this, "Cyteren.Ms.Outlook.V2");
      }
      catch (Exception exception)
      {
        throw new Exception("Error while creating UciNetProxy", exception);
      }
    }

    /// <summary>
    /// Initiates a new call.
    /// </summary>
    /// <param name="number">Number to be dialed.</param>
    /// <param name="callId"></param>
    /// <param name="phoneId">The id of the phone.</param>
    public void PlaceCall(string number, string callId, string phoneId = "")
    {
      try
      {
        _proxy.PlaceCall(number, phoneId, callId);
      }
      catch (Exception exception)
      {
        Logger.Error(exception.ToString());
      }
    }

    /// <summary>
    /// Hang up a call
    /// </summary>
    /// <param name="callId">Id of the call.</param>
    public void HangUpCall(string callId)
    {
      try
      {
        bool isHungUp = _proxy.HangupCall(callId);
        // Hangup is raised only when the proxy reports success. The number is null because the
        // proxy call does not return it.
        if (isHungUp)
        {
          _callController.OnCallStateChanged(new CallEventArgs {Id = callId, State = CallState.Hangup, Number = null});
        }
      }
      catch (Exception exception)
      {
        Logger.Error(exception.ToString());
      }
    }

    /// <summary>
    ///   Gets phone ids of all phones supporting calls and not null.
    /// </summary>
    /// <returns>List of UCI phone ids.</returns>
    public IList<string> GetAllPhones()
    {
      try
      {
        return _proxy.GetPhoneIds();
      }
      catch (Exception exception)
      {
        Logger.Error(exception.ToString());
        // An empty list here means either no phones or a failure.
        return new List<string>();
      }
    }

    #region Implemented UCI client functions.

    public void ReceiveServiceState(bool serviceAvailable)
    {
      Logger.Info("Entering ReceiveServiceState with serviceAvailability: {0}", serviceAvailable);
      // Service and connection state raise the same event; like IsConnected, it needs both.
      _serviceAvailable = serviceAvailable;
      _callController.OnConnectionStateChanged(new ConnectionStateChangedEventArgs {IsConnected = _serviceAvailable && _connectionState});
    }

    public void Reset()
    {
    }

    public void ReceiveConnectionState(bool connectionState)
    {
      Logger.Info("Entering ReceiveConnectionState with connectionState: {0}", connectionState);
      _connectionState = connectionState;
      _callController.OnConnectionStateChanged(new ConnectionStateChangedEventArgs {IsConnected = _serviceAvailable && _connectionState});
    }

    /// <summary>
    /// Will be called if a call state change event from UCI arrives.
    /// </summary>
    /// <param name="callProperties"></param>
    public void ReceiveCallState(IDictionary<string, object> callProperties)
    {
	    // Incoming calls report the callerNumber; every other state reports the calledNumber. A
	    // missing key throws here, and this method does not catch it.
	    if (callProperties["state"].ToString() == "RINGING")
	    {
				_callController.OnIncomingCall(new CallEventArgs
				{
					Id = callProperties["id"].ToString(),
					Number = callProperties["callerNumber"].ToString(),
					State = MapCallState(callProperties["state"].ToString())
				});
	    }
      else
	    {
				_callController.OnCallStateChanged(new CallEventArgs
				{
					Id = callProperties["id"].ToString(),
					Number = callProperties["calledNumber"].ToString(),
					State = MapCallState(callProperties["state"].ToString())
				});
    }
    }

    private static CallState MapCallState(string uciCallState)
    {
      switch (uciCallState)
        {
          case "REQUESTED":
          return CallState.Requested;

        case "RINGBACK":
        case "PROCEEDING":
        case "RINGING":
        // An incoming call maps to Proceeding, the same as outgoing calls that are ringing.
        case "INCOMING":
          return CallState.Proceeding;

        case "CONNECTED":
          return CallState.Connected;

        // Any state not listed, including unknown strings, is treated as Hangup.
        default:
          return CallState.Hangup;
      }
    }
    #endregion

	/// <summary>
	/// Disposes the class
	/// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

	/// <summary>
	/// Destructor
	/// </summary>
    ~UciClient()
    {
      Dispose(false);
    }

	/// <summary>
	/// Closes the class
	/// </summary>
	/// <param name="disposing"></param>
	protected virtual void Dispose(bool disposing)
    {
      //Close connection
      Close();
    }


    /// <summary>
    ///   Closes UCI connections.
    /// </summary>
    public void Close()
    {
      // Setting _proxy to null makes repeated Close, Dispose or finalizer calls do nothing.
      if (_proxy != null)
      {
        _proxy.Close();
        _proxy = null;
      }
      Logger.Info("UciProxy closed.");
    }

    /// <summary>
    ///   Indicates if UCI connection and service is established.
    /// </summary>
    /// <returns>Is connected</returns>
    public bool IsConnected()
    {
      // Both the connection and the service must be up. This must not be called after Close,
      // because _proxy is then null.
      return _proxy.GetConnectionState() && _proxy.GetServiceState();
    }

    /// <summary>
    /// Gets all active calls.
    /// </summary>
    /// <returns>List with all active calls or an empty list.</returns>
    public List<Call> GetAllActiveCalls()
    {
      try
      {
        // ToList runs the lazy iterator inside this try, so proxy errors raised while enumerating
        // are logged and turned into an empty list instead of escaping to the caller.
        return GetAllActiveCallsInternal().ToList();
      }
      catch (Exception e)
      {
        Logger.WarnException("Cannot get all active calls", e);
        return new List<Call>();
      }
    }

    private IEnumerable<Call> GetAllActiveCallsInternal()
    {
      foreach (string callId in _proxy.GetCallIds())
      { 
        IDictionary<string, object> callProperties = _proxy.GetCallState(callId);
        yield return new Call
                     {
                       CallId = callProperties["id"].ToString(),
                       State = MapCallState(callProperties["state"].ToString()),
                       CallerNumber = callProperties["callerNumber"].ToString(),
                       CalledNumber = callProperties["calledNumber"].ToString()
                     };
      }
    }
  }
}
