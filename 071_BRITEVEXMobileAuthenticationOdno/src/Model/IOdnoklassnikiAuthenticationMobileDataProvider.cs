/*
 * Read-only view of the Odnoklassniki access token and uid, used by the request factories.
 */
namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Model
{
    public interface IOdnoklassnikiAuthenticationMobileDataProvider
    {
        string AccessToken { get; }

        string Uid { get; }
    }
}
