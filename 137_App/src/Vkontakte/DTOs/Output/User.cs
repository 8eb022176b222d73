/*
 * Newtonsoft fills each property from the key its JsonProperty names; city and country are nested
 * objects read into Place.
 */
using Newtonsoft.Json;

namespace Vkontakte.DTOs.Output
{
    /// <summary>A user as users.get answers (the fields the client reads).</summary>
    public class User
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("nickname")]
        public string Nickname { get; set; }

        /// <summary>
        /// Read into the Sex enum from the answer's value.
        /// </summary>
        [JsonProperty("sex")]
        public Sex Sex { get; set; }

        /// <summary>
        /// Left null when the answer has no city object, as with country below.
        /// </summary>
        [JsonProperty("city")]
        public Place City { get; set; }

        [JsonProperty("country")]
        public Place Country { get; set; }

        /// <summary>The square photo 100 pixels wide.</summary>
        [JsonProperty("photo_100")]
        public string SquareMediumPhotoUrl { get; set; }
    }
}
