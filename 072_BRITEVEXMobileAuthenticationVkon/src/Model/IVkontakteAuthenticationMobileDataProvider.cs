/*
 * Source of the VKontakte access token and userSnId that both request factories read.
 */
namespace BRITEVEX.Mobile.Authentication.Vkontakte.Model
{
    public interface IVkontakteAuthenticationMobileDataProvider
    {
        string AccessToken { get; }
        string UserSnId { get; }
    }
}
