/*
 * Stores a settable session token with a flag reporting whether one is present.
 */
namespace BRITEVEX.Authentication.Model
{
    public interface ISessionTokenStorage
    {
        bool HasSessionToken { get; }

        string SessionToken { get; set; }
    }
}
