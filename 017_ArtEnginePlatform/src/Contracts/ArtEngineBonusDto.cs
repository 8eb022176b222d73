/*
 * Carries the identifiers and launch mode of one bonus game, filled from a dictionary.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace ArtEngine.Platform.Contracts
{
    public class ArtEngineBonusDto : IFastDeserializable
    {
        public string ResourceTag;
        public string ResourcePath;
        public string GameUid;
        public int LaunchMode;

        /// <summary>
        /// Each key must exist and hold the exact type. LaunchMode unboxes only from a boxed int,
        /// so a boxed long throws InvalidCastException.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            ResourceTag = (string)data["ResourceTag"];
            ResourcePath = (string)data["ResourcePath"];
            GameUid = (string)data["GameUid"];
            LaunchMode = (int)data["LaunchMode"];
        }
    }
}
