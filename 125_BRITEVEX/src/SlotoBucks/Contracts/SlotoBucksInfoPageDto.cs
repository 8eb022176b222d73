using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    /// <summary>
    /// Payload of the info-page opened and closed events, holding one openedFrom value; it only
    /// serializes.
    /// </summary>
    public class SlotoBucksInfoPageDto : IFastSerializable
    {
        public string openedFrom;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(SlotoBucksInfoPageDto.openedFrom), openedFrom},
            };
        }
    }
}
