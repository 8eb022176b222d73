/*
 * Maps a login mode to a client type name string.
 */
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Model
{
    public interface IClientTypeNameProvider
    {
        string GetClientTypeName(LoginMode mode);
    }
}
