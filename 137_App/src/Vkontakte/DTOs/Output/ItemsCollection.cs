using System.Collections.Generic;
using Newtonsoft.Json;

namespace Vkontakte.DTOs.Output
{
    /// <summary>A page of a list the web API answers: the whole list's size and this page's items.</summary>
    public class ItemsCollection<T>
    {
        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("items")]
        public List<T> Items { get; set; }
    }
}
