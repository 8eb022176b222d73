namespace BRITEVEX.Authentication.Odnoklassniki.Registration
{
    /// <summary>The config key of the Odnoklassniki registration service's address (not an address itself).</summary>
    public class OdnoklassnikiRegistrationHostResolver : IOdnoklassnikiRegistrationHostResolver
    {
        public string Host => "stage_data:odnoklassniki_registration_service_path";
    }
}
