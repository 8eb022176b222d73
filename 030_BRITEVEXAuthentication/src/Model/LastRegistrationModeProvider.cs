/*
 * Read-only view of the last registration mode that passes every read straight to the storage it
 * wraps, holding no value of its own.
 */
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Model
{
  public class LastRegistrationModeProvider : ILastRegistrationModeProvider
  {
    private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;

    public LastRegistrationModeProvider(ILastRegistrationModeStorage lastRegistrationModeStorage)
    {
      _lastRegistrationModeStorage = lastRegistrationModeStorage;
    }

    public LoginMode LastRegistrationMode => _lastRegistrationModeStorage.LastRegistrationMode;
  }
}
