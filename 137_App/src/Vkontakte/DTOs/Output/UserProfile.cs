using Newtonsoft.Json;

namespace Vkontakte.DTOs.Output
{
    /// <summary>The signed-in player's own profile, as account.getProfileInfo answers.</summary>
    public class UserProfile
    {
        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("sex")]
        public Sex Sex { get; set; }
    }
}
