/*
 * Announces a social bonus win with the winner's id and name, the users in slots, a waiting count
 * and the bonus type.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialBonusWonDto : IFastSerializable
    {
        public string UserId;
        public string UserName;
        public string[] UserInSlotIds;
        public int Waiting;
        public string BonusType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "UserId", UserId },
                { "UserName", UserName },
                { "Waiting", Waiting },
                { "BonusType", BonusType },
                { "UserInSlotIds", UserInSlotIds },
            };
        }
    }
}
