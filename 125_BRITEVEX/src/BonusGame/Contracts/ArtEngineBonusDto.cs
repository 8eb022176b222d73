/*
 * Plain data for launching an art-engine bonus, serialized into a dictionary keyed by its field
 * names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using JetBrains.Annotations;

namespace BRITEVEX.BonusGame.Contracts
{
    public class ArtEngineBonusDto : IFastSerializable
    {
        public string ResourceTag;
        public string ResourcePath;
        public string GameUid;
        public int LaunchMode;

        [PublicAPI]
        public IDictionary<string, object> Serialize()
        {
            // Keys come from nameof, so renaming a field changes its serialized key. Null strings
            // are stored as null values.
            return new Dictionary<string, object>
            {
                {nameof(ResourceTag), ResourceTag},
                {nameof(ResourcePath), ResourcePath},
                {nameof(GameUid), GameUid},
                {nameof(LaunchMode), LaunchMode}
            };
        }
    }
}
