using Newtonsoft.Json;

namespace Vkontakte.DTOs.Output
{
    /// <summary>A friend as friends.get answers with fields (the ones the client reads).</summary>
    public class Friend
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        /// <summary>The square photo 50 pixels wide.</summary>
        [JsonProperty("photo_50")]
        public string SmallPhotoUrl { get; set; }

        /// <summary>Sent as 1 or 0.</summary>
        [JsonProperty("online")]
        public bool IsOnline { get; set; }
    }
}
