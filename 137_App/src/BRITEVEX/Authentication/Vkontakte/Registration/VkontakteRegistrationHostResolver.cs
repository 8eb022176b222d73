namespace BRITEVEX.Authentication.Vkontakte.Registration
{
    /// <summary>The config key of the Vkontakte registration service's address (not an address itself).</summary>
    public class VkontakteRegistrationHostResolver : IVkontakteRegistrationHostResolver
    {
        public string Host => "stage_data:vkontakte_registration_service_path";
    }
}
