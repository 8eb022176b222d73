namespace ApiCommunication.API.Infra.Conveyor
{
  /// <summary>
  /// Params class for Request Execution - to not clutter method signatures.
  /// </summary>
  public struct RequestExecutionParams
  {
    /// <summary>
    /// When false, the retry step calls the function exactly once.
    /// </summary>
    public readonly bool IsRetryAllowed;
    /// <summary>
    ///   Represents if "session token" and "DeviceId" will not be sent with a request
    /// </summary>
    public bool IsSessionLess;

    /// <summary>
    /// A request a feature makes as it starts (125/Saga's); it is sent as any other.
    /// </summary>
    public RequestExecutionParams(bool? initRequest) : this(true, false)
    {
    }

    /// <summary>
    /// Session data is sent by default with this constructor.
    /// </summary>
    public RequestExecutionParams(bool wrapWithRetry) : this()
    {
      IsRetryAllowed = wrapWithRetry;
      IsSessionLess = false;
    }

    public RequestExecutionParams(bool wrapWithRetry, bool ignoreSessionRestore)
    {
      IsRetryAllowed = wrapWithRetry;
      IsSessionLess = ignoreSessionRestore;
    }

    /// <summary>
    /// The program has no login page to redirect to on an expired session, so avoidRedirectToLoginPage changes nothing.
    /// Without useSession the request is sent session-less; a failed request always ends in an error, so throwError
    /// changes nothing either. The program shows no reconnect overlay and its server stand-in checks no request
    /// signature, so showReconnectOverlay, useSignedRequests and needSignature change nothing; nor does preferCache: no answer is cached.
    /// </summary>
    public RequestExecutionParams(bool wrapWithRetry = true, bool ignoreSessionRestore = false, bool avoidRedirectToLoginPage = false,
      bool useSession = true, bool throwError = true, bool showReconnectOverlay = false, bool useSignedRequests = false,
      bool needSignature = false, bool preferCache = false)
      : this(wrapWithRetry, ignoreSessionRestore || !useSession)
    {
    }
  }
}
