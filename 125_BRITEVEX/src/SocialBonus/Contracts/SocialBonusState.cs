/*
 * State of one bonus type. It is serialized under the keys "InProgress" and "BonusType" when the
 * controller answers a state request.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialBonus.Contracts
{
    public class SocialBonusState : IFastSerializable
    {
        public bool InProgress;
        public string BonusType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> {{"InProgress", InProgress}, {"BonusType", BonusType}};
        }
    }
}
