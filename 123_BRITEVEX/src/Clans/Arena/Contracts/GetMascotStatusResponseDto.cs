/*
 * Reads a mascot challenge state string and a preview availability flag; the flag must be a boxed
 * bool, since unboxing a null or another type throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class GetMascotStatusResponseDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            ChallengeState = (string)data["ChallengeState"];
            IsAvailableForPreviewClans = (bool)data["IsAvailableForPreviewClans"];
        }

        public string ChallengeState;
        public bool IsAvailableForPreviewClans;
    }
}
