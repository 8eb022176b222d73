namespace BRITEVEX.Mobile.Authentication.Vkontakte.Model
{
    /// <summary>Settable holder the phone fills after the player's Vkontakte sign-in (as 071's twin for Odnoklassniki).</summary>
    public class VkontakteAuthenticationMobileDataProvider : IVkontakteAuthenticationMobileDataProvider
    {
        public string AccessToken { get; set; }

        public string UserSnId { get; set; }
    }
}
