/*
 * Holds one user's id and names from that answer, read by Newtonsoft from the snake_case keys
 * named on each property.
 */
using Newtonsoft.Json;

namespace Vkontakte.DTOs.Output
{
    /// <summary>A user in apps.getFriendsList's extended answer.</summary>
    public class MinUser
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }
    }
}
