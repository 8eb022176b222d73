/*
 * Immutable pair of a login token and the last registration mode, both set by the constructor and
 * exposed as readonly fields.
 */
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Registration.Model
{
  public class RegistrationSession
  {
    public readonly LoginToken LoginToken;
    public readonly LoginMode LastRegistrationMode;

    public RegistrationSession(LoginToken loginToken, LoginMode lastRegistrationMode)
    {
      LoginToken = loginToken;
      LastRegistrationMode = lastRegistrationMode;
    }
  }
}
