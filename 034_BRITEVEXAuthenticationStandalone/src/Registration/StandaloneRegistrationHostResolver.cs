/*
 * Supplies the constant registration host string passed to the standalone registration API.
 */
namespace BRITEVEX.Authentication.Standalone.Registration
{
    public class StandaloneRegistrationHostResolver : IStandaloneRegistrationHostResolver
    {
        public string RegistrationHost => "stage_data:mobile_registration_service_path";
    }
}
