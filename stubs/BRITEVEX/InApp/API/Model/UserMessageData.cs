// Stand-in for the in-app API's message content (BRITEVEX.InApp.API.Model.UserMessageData, UserMessageCta): the
// action the message does when tapped and, for a message with several buttons, each call to action.
using Newtonsoft.Json;

namespace BRITEVEX.InApp.API.Model
{
    public class UserMessageData
    {
        /// <summary>The action of a tap (for several buttons, of the one tapped).</summary>
        [JsonProperty("action")]
        public MessageAction Action { get; set; }

        [JsonProperty("actionData")]
        public string ActionData { get; set; }

        /// <summary>The calls to action, in the order the message lays them out; null or empty for one.</summary>
        [JsonProperty("actions")]
        public UserMessageCta[] Actions { get; set; }
    }

    public class UserMessageCta
    {
        [JsonProperty("action")]
        public MessageAction Action { get; set; }

        [JsonProperty("actionData")]
        public string ActionData { get; set; }
    }
}
