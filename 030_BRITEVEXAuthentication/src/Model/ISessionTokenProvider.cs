/*
 * Exposes a session token as a read-only string property.
 */
namespace BRITEVEX.Authentication.Model
{
    public interface ISessionTokenProvider
    {
        string SessionToken { get; }
    }
}
