using Newtonsoft.Json;

namespace Vkontakte.DTOs.Output
{
    /// <summary>A city or country of a profile.</summary>
    public class Place
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
