/*
 * Reads and writes the session token through the shared LoginSettings for both the storage and
 * provider interfaces.
 */
using BRITEVEX.Authentication.Login;

namespace BRITEVEX.Authentication.Model
{
  public class SessionTokenStorage : ISessionTokenStorage, ISessionTokenProvider
  {
    private readonly LoginSettings _loginSettings;

    public SessionTokenStorage(LoginSettings loginSettings)
    {
      _loginSettings = loginSettings;
    }

    /// <summary>
    /// Only HasValue is tested, so a stored empty string still counts as a token.
    /// </summary>
    public bool HasSessionToken => _loginSettings.SessionToken.HasValue;

    public string SessionToken
    {
      get => _loginSettings.SessionToken.Value;
      set => _loginSettings.SessionToken.Value = value;
    }
  }
}
