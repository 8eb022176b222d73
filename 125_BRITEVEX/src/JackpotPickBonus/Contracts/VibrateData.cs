/*
 * Carries one integer vibration type as an event payload, and Serialize exposes it to the event
 * bus as a one-entry dictionary keyed "VibrateType".
 */
using System.Collections.Generic;

namespace BRITEVEX.JackpotPickBonus.Contracts
{
    public class VibrateData : EventBus.Events.Data.IFastSerializable 
    {
        #region Properties

        public int VibrateType;

        #endregion

        #region IFastSerializable implementation

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "VibrateType", VibrateType }
            };
        }

        #endregion
    }
}
