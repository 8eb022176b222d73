/*
 * Packs the bonus type string into a one-entry event dictionary under the key BonusType.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class UserReadyForBonusDto : IFastSerializable
    {
        public string BonusType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "BonusType", BonusType }
            };
        }
    }
}
