using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansMascot.Contracts
{
    /// <summary> Dto to respond mascot status
    /// <para/> A single source of truth GetMascotStatusResponseDto для that EventBus request. </summary>
    public class GetMascotStatusResponseDto : IFastSerializable
    {
        public string ChallengeState;
        public bool IsAvailableForPreviewClans;

        public IDictionary<string, object> Serialize()
        {
            // These keys are the contract with the requester and must match the names it reads.
            return new Dictionary<string, object>()
            {
                {"ChallengeState", ChallengeState},
                {"IsAvailableForPreviewClans", IsAvailableForPreviewClans},
            };
        }
    }
}
