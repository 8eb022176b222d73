/*
 * Supplies the fixed lookup strings LoginServiceApi uses to build its two communicators.
 */
namespace BRITEVEX.Authentication.Login.Api
{
    public class LoginHostResolver : ILoginHostResolver
    {
        public string LoginV1 => "stage_data:login_service_path";
        public string LoginV2 => "stage_data:login_service_path_v2";
    }
}
