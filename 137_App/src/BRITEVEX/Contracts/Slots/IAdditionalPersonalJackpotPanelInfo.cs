// The program's own contract BRITEVEX.Contracts.Slots.IAdditionalPersonalJackpotPanelInfo: the panel a bonus game adds to the
// personal jackpot holder (125's MatchThreeRapidChili panel infos implement it with these members).
using System.Collections.Generic;

namespace BRITEVEX.Contracts.Slots
{
    public interface IAdditionalPersonalJackpotPanelInfo
    {
        string HolderId { get; }
        Dictionary<string, string> PanelInfo { get; }
        string DisposeEventId { get; }
    }
}
