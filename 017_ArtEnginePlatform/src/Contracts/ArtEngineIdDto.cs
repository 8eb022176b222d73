/*
 * Identifies an engine resource by tag and path, and converts to and from a dictionary under the
 * same two keys.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace ArtEngine.Platform.Contracts
{
    public class ArtEngineIdDto : IFastDeserializable, IFastSerializable
    {
        public string ResourceTag;
        public string ResourcePath;

        public void Deserialize(IDictionary<string, object> data)
        {
            ResourceTag = (string)data["ResourceTag"];
            ResourcePath = (string)data["ResourcePath"];
        }

        /// <summary>
        /// Returns a new dictionary on each call, which InitArtEngineDto extends with its "Message"
        /// entry.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"ResourceTag", ResourceTag},
                {"ResourcePath", ResourcePath}
            };
        }
    }
}
