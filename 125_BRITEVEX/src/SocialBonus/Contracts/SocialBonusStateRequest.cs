/*
 * Request payload naming the bonus type whose state is asked for; a missing "BonusType" key
 * throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialBonus.Contracts
{
    public class SocialBonusStateRequest : IFastDeserializable
    {
        public string BonusType;

        public void Deserialize(IDictionary<string, object> data)
        {
            BonusType = (string)data["BonusType"];
        }
    }
}
