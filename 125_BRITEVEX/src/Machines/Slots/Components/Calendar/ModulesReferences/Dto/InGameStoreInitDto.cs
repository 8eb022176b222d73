/*
 * Setup message for the in-game store, flattened by Serialize into a dictionary keyed StoreId and
 * AssetsTag; CalendarComponent fills it on init.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Slots.Components.Calendar.ModulesReferences.Dto
{
    public class InGameStoreInitDto : IFastSerializable
    {
        public string StoreId;

        public string AssetsTag;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "StoreId", StoreId },
                { "AssetsTag", AssetsTag }
            };
        }
    }
}
