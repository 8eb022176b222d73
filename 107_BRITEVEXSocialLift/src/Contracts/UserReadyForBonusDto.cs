/*
 * Reads a single bonus-type string from the dictionary key "BonusType".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class UserReadyForBonusDto : IFastDeserializable
    {
        public string BonusType;

        public void Deserialize(IDictionary<string, object> data)
        {
            BonusType = (string)data["BonusType"];
        }
    }
}
