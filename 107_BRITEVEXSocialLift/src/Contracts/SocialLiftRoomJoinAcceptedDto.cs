/*
 * Reports an accepted room join with whether a bonus is active and the bonus type.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialLiftRoomJoinAcceptedDto : IFastSerializable
    {
        public bool bonusActive;
        public string socialBonusType;
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "bonusActive", bonusActive },
                { "socialBonusType", socialBonusType }
            };
        }
    }
}
