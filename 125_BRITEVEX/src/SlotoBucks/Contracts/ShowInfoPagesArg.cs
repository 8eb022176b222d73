/*
 * Carries the view context id and the OpenedFrom label for an info-page request.
 * OpenInfoPagesCommand looks up the context by the id and repeats OpenedFrom in its opened and
 * closed events.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    public class ShowInfoPagesArg : IFastDeserializable, IFastSerializable
    {
        public string ViewContextId;
        public string OpenedFrom;

        /// <summary>
        /// Both values are cast as strings, so a null value passes through, while a missing key
        /// throws.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            ViewContextId = (string)data[nameof(ShowInfoPagesArg.ViewContextId)];
            OpenedFrom = (string)data[nameof(ShowInfoPagesArg.OpenedFrom)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(ShowInfoPagesArg.ViewContextId), ViewContextId },
                { nameof(ShowInfoPagesArg.OpenedFrom), OpenedFrom }
            };
        }
    }
}
