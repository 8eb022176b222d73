/*
 * Carries a bonus game's state on top of the engine's DtoBase, together with a win type that
 * starts at None and can be set later.
 */
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Common.Popups;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
    public class BonusDtoBase : DtoBase
    {
        public readonly BonusGameState BonusGameState;
        public WinType WinType;

        public BonusDtoBase(BonusGameState bonusGameState)
        {
            BonusGameState = bonusGameState;

            WinType = WinType.None;
        }
    }
}
