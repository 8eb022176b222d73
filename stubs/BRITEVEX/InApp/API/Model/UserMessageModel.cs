// Stand-in for the in-app API's message model (BRITEVEX.InApp.API.Model.UserMessageModel): an in-app message as the
// user messages service sends it (read from its JSON), with the client's showing settings that the game adds.
using System;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.InApp.API.Model
{
    public class UserMessageModel : IBannerModel
    {
        /// <summary>No message: what a banner's neighbour is when there is none.</summary>
        public static readonly UserMessageModel Empty = new UserMessageModel { Data = new UserMessageData() };

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("placement")]
        public UserMessagePlacement Placement { get; set; }

        /// <summary>Among banners, the higher shows first.</summary>
        [JsonProperty("priority")]
        public int Priority { get; set; }

        /// <summary>Seconds a banner stays before the next one; 0 for the default.</summary>
        [JsonProperty("rotation")]
        public int Rotation { get; set; }

        /// <summary>The message's image.</summary>
        [JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>UTC.</summary>
        [JsonProperty("expirationDate")]
        public DateTime ExpirationDate { get; set; }

        /// <summary>Whether its banner counts down to ExpirationDate.</summary>
        public bool IsTimerEnabled { get; set; }

        /// <summary>The expiration under the name the lobby banners set it by (125/AlbumRecompletion).</summary>
        [JsonIgnore]
        public DateTime Expiration
        {
            get => ExpirationDate;
            set => ExpirationDate = value;
        }

        /// <summary>What the message's action works on (e.g. the in-app ids it opens).</summary>
        [JsonProperty("actionData")]
        public string ActionData { get; set; }

        [JsonProperty("data")]
        public UserMessageData Data { get; set; } = new UserMessageData();

        /// <summary>What the message shows.</summary>
        [JsonProperty("contentType")]
        public MessageContentType ContentType { get; set; }

        /// <summary>The trigger the message came with.</summary>
        [JsonProperty("eventType")]
        public InAppEventType EventType { get; set; }

        /// <summary>How many times the game showed the message in this session.</summary>
        [JsonIgnore]
        public int ViewCount { get; set; }

        [JsonProperty("autoCloseTimeInMilliseconds")]
        public int AutoCloseTimeInMilliseconds { get; set; }

        /// <summary>Where the game shows the message (set by the trigger's caller).</summary>
        [JsonIgnore]
        public IViewContext ViewContext { get; set; }

        [JsonIgnore]
        public IShowingBehavior<AbstractNode> ShowingBehaviour { get; set; }

        [JsonIgnore]
        public IOverlayFactory OverlayFactory { get; set; }

        public override string ToString() => $"UserMessage {Id} ({Placement}, {Data?.Action})";
    }
}
