// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders
{
    /// <summary>
    /// A prize's win line (its id is a WinLinesEnum value) crosses the reel positions the win lines config gives; a
    /// reel shows on row r the strip item r places after its stop position.
    /// </summary>
    public class WinLinesesModelBuilder : IWinLinesModelBuilder
    {
        private readonly IWinLinesConfig _winLinesConfig;

        public WinLinesesModelBuilder(IWinLinesConfig winLinesConfig)
        {
            _winLinesConfig = winLinesConfig;
        }

        public IReadOnlyList<WinLineModel> Build(IReadOnlyList<PrizeModel> prizes, IReadOnlyList<ReelResultModel> reelResults, MachineModel machine)
        {
            var winLines = new List<WinLineModel>();
            if (prizes == null || reelResults == null || machine == null) return winLines;
            foreach (var winLineId in prizes.Select(p => p.WinLineId).Where(id => id > 0).Distinct())
            {
                List<ReelPosition> positions;
                if (!_winLinesConfig.WinLinesReelIndexes.TryGetValue((WinLinesEnum)winLineId, out positions)) continue;
                var icons = new List<ReelResultModel>();
                foreach (var position in positions)
                {
                    var stop = reelResults.FirstOrDefault(r => r.ReelIndex == position.ReelIndex);
                    if (stop == null || position.ReelIndex >= machine.Reels.Count) continue;
                    var items = machine.Reels[position.ReelIndex].Items;
                    if (items.Count == 0) continue;
                    icons.Add(new ReelResultModel(position.ReelIndex, stop.StopPosition, items[(stop.StopPosition + position.RowIndex) % items.Count]));
                }
                winLines.Add(new WinLineModel(winLineId, icons));
            }
            return winLines;
        }
    }
}
