/*
 * Maps a login mode to a client type name by resolving the mode's social platform to a client type
 * and converting that type to its name with ClientTypeToNameConverter.
 */
using SF.Common.Env;

using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Model
{
  public class ClientTypeNameProvider : IClientTypeNameProvider
  {
    private readonly IClientTypeResolver _clientTypeResolver;

    public ClientTypeNameProvider(IClientTypeResolver clientTypeResolver)
    {
      _clientTypeResolver = clientTypeResolver;
    }

    public string GetClientTypeName(LoginMode mode)
    {
      return ClientTypeToNameConverter.ToClientTypeName(_clientTypeResolver.Resolve(mode.SocialPlatform));
    }
  }
}
