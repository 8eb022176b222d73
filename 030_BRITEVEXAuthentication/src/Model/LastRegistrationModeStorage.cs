/*
 * Keeps the last registration mode in LoginSettings as a mode id, and a login token in memory
 * only. On construction it seeds an empty setting from the app settings' last login type unless
 * that type is None.
 */
using BRITEVEX.Authentication.Login;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;

namespace BRITEVEX.Authentication.Model
{
  public class LastRegistrationModeStorage : ILastRegistrationModeStorage, ILastRegistrationModeProvider
  {
    private readonly LoginSettings _loginSettings;

    private string _loginToken;

    public LastRegistrationModeStorage(LoginSettings loginSettings, IAppSettings appSettings)
    {
      _loginSettings = loginSettings;

      // Seeding happens only when nothing is stored yet, so an existing value is never
      // overwritten.
      if (!_loginSettings.LastRegistrationMode.HasValue && appSettings.LastLoginType != LoginMode.None)
      {
        _loginSettings.LastRegistrationMode.Value = appSettings.LastLoginType.Id;
      }
    }

    public bool HasLastRegistrationMode => _loginSettings.LastRegistrationMode.HasValue;

    public LoginMode LastRegistrationMode
    {
      get => LoginMode.GetById(_loginSettings.LastRegistrationMode.Value);
      set => _loginSettings.LastRegistrationMode.Value = value.Id;
    }

    public string LoginToken
    {
      get => _loginToken;
      set => _loginToken = value;
    }
  }
}
