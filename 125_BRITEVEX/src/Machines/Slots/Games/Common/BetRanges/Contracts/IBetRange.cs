using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts
{
    /// <summary>
    /// Bet ranges for the current game type; BetRangeInfos holds the minimal total bet of each
    /// range, indexed by range id.
    /// </summary>
    public interface IBetRange
    {
        int CurrentBetRangeId { get; }

        IReadOnlyList<double> BetRangeInfos { get; }

        /// <summary>
        /// updates all bet range info for current game type
        /// </summary>
        bool Update();

        /// <summary>
        /// Maps a total bet onto the id of the range it falls in.
        /// </summary>
        int GetRangeIdByTotalBet(double totalBet);
        double GetMinTotalBetByRangeId(int betRangeId);
        double MinBetRange { get; }
        void UpdateMinTotalBetCollection();
    }
}
