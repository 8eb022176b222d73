/*
 * Carries the outcome of a bonus free-spin request back to the requester; Serialize flattens it
 * into a two-key dictionary whose keys match the field names.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.StartBonusFreeSpin.Dto
{
    public class BonusFreeSpinStatus : IFastSerializable
    {
        public bool FinishCorrectly;
        public string ErrorMessage;
        
        public IDictionary<string,object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"FinishCorrectly", FinishCorrectly},
                {"ErrorMessage", ErrorMessage}
            };
        }
    }
}
