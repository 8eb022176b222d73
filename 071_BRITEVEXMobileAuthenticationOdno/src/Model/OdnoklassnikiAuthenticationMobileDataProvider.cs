/*
 * Settable holder for the access token and uid; both stay null until they are assigned.
 */
namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Model
{
    public class OdnoklassnikiAuthenticationMobileDataProvider : IOdnoklassnikiAuthenticationMobileDataProvider
    {
        public string AccessToken { get; set; }

        public string Uid { get; set; }
    }
}
