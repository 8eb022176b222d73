/*
 * Scene contract for a scratch-card mini game. It exposes a Selection, replays restored picks from
 * parallel index and result sequences, shows a single result and then the win, and closes with a
 * result.
 */
using NewMinigameEngine.Selections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyScratchCard
{
    public interface ILucyScratchCardPromotionMiniGameScene
    {
        Selection Selection { get; }

        Task ShowRestore(IEnumerable<int> indexes, IEnumerable<int> results);

        Task ShowResult(int index, int result, bool isBigWin);

        Task ShowWin(IEnumerable<long> results, long winResult, bool isBigWin, bool fromScratchAll);

        void Clouse(LucyScratchCardPromotionMiniGameResult result);
    }
}
