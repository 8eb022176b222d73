/*
 * Argument for the ShowInfoPages request. Serialize returns its two fields in a dictionary keyed
 * by their field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PlayerProfile.Stash.Contracts
{
    public class ShowInfoPagesArg : IFastSerializable
    {
        public string ViewContextId;
        public string OpenedFrom;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(ViewContextId), ViewContextId },
                { nameof(OpenedFrom), OpenedFrom }
            };
        }
    }
}
