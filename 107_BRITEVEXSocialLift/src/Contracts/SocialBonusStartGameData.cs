/*
 * Carries a social bonus id and its type as two string entries whose keys match the field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialBonusStartGameData : IFastSerializable
    {
        public string SocialBonusId;
        public string Type;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "SocialBonusId", SocialBonusId },
                { "Type", Type },
            };
        }
    }
}
