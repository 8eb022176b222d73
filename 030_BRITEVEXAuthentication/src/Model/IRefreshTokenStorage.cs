/*
 * Stores a settable refresh token with a flag reporting whether one is present.
 */
namespace BRITEVEX.Authentication.Model
{
    public interface IRefreshTokenStorage
    {
        bool HasRefreshToken { get; }

        string RefreshToken { get; set; }
    }
}
