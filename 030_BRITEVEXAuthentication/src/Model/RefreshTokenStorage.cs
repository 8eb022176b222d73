/*
 * Reads and writes the refresh token through the shared LoginSettings.
 */
using BRITEVEX.Authentication.Login;

namespace BRITEVEX.Authentication.Model
{
  public class RefreshTokenStorage : IRefreshTokenStorage
  {
    private readonly LoginSettings _loginSettings;

    public RefreshTokenStorage(LoginSettings loginSettings)
    {
      _loginSettings = loginSettings;
    }

    /// <summary>
    /// A stored empty string counts as no token, unlike the session token check, which only tests
    /// HasValue.
    /// </summary>
    public bool HasRefreshToken => _loginSettings.RefreshToken.HasValue && !string.IsNullOrEmpty(_loginSettings.RefreshToken);

    public string RefreshToken
    {
      get => _loginSettings.RefreshToken.Value;
      set => _loginSettings.RefreshToken.Value = value;
    }
  }
}
