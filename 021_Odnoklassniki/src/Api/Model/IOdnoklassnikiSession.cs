/*
 * Session view that exposes only the access token, which carries its expiry.
 */
namespace Odnoklassniki.Api.Model
{
    public interface IOdnoklassnikiSession
    {
        AccessToken AccessToken { get; }
    }
}
