using Newtonsoft.Json;

namespace Vkontakte.DTOs.Output
{
    /// <summary>wall.post's answer: the id of the new post.</summary>
    public class Post
    {
        [JsonProperty("post_id")]
        public long PostId { get; set; }
    }
}
