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

        /// <summary>The message's title.</summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>The bundle a bundle message offers.</summary>
        [JsonProperty("bundleId")]
        public string BundleId { get; set; }

        /// <summary>A video message's adaptive stream, when it has one.</summary>
        [JsonProperty("adaptiveVideoUrl")]
        public string AdaptiveVideoUrl { get; set; }

        /// <summary>The kind of message (sent to analytics as a number).</summary>
        [JsonProperty("type")]
        public int Type { get; set; }

        /// <summary>The text of the message's "read more" panel, and the link shown under it.</summary>
        [JsonProperty("readMoreText")]
        public string ReadMoreText { get; set; }

        [JsonProperty("link")]
        public string Link { get; set; }

        [JsonProperty("linkTitle")]
        public string LinkTitle { get; set; }

        /// <summary>The message's terms of service page.</summary>
        [JsonProperty("tosUrl")]
        public string TosUrl { get; set; }

        /// <summary>Whether the message shows the time left until it expires (either of the two layouts' timers).</summary>
        [JsonProperty("isTimerEnabled")]
        public bool IsTimerEnabled { get; set; }

        [JsonProperty("isTimerEnabled2")]
        public bool IsTimerEnabled2 { get; set; }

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
