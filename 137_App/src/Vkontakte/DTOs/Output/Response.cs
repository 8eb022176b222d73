using Newtonsoft.Json;

namespace Vkontakte.DTOs.Output
{
    /// <summary>
    /// The web API's envelope: the method's answer under "response", or what went wrong under "error".
    /// </summary>
    public class Response<T>
    {
        [JsonProperty("response")]
        public T Data { get; set; }

        [JsonProperty("error")]
        public Error Error { get; set; }
    }

    public class Error
    {
        [JsonProperty("error_code")]
        public int Code { get; set; }

        [JsonProperty("error_msg")]
        public string Message { get; set; }
    }
}
