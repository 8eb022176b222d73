// The program's own contract BRITEVEX.Contracts.Slots.IAdditionalPersonalJackpotPanelInfo: the panel a bonus game adds to the
// personal jackpot holder (125's GrizzlyKingSuperCoinGrab and MatchThreeRapidChili panel infos implement it).
using System.Collections.Generic;

namespace BRITEVEX.Contracts.Slots
{
    /// <summary>
    /// An extra personal jackpot panel a bonus game asks for (sent with "PersonalJackpots.AddAdditionalPanelInfo"):
    /// the holder it is shown in, its texts by key, and the event that takes it away again.
    /// </summary>
    public interface IAdditionalPersonalJackpotPanelInfo
    {
        string HolderId { get; }

        Dictionary<string, string> PanelInfo { get; }

        string DisposeEventId { get; }
    }
}
