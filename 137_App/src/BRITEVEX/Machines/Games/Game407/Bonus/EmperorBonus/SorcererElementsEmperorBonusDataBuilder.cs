// Stand-in: machine 407's own bonus data is not in the tree; the plain bonus round data (the round's state only).
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game407.Bonus.EmperorBonus
{
    public class SorcererElementsEmperorBonusDataBuilder : BonusDataBuilderBase
    {
        protected override BonusDtoBase CreateStartDto(CommonResponse response, BonusGameState miniGameState) => new BonusDtoBase(miniGameState);

        protected override BonusDtoBase CreateRestoreDto(CommonResponse response, BonusGameState miniGameState) => new BonusDtoBase(miniGameState);

        protected override BonusDtoBase CreateClickDto(CommonResponse response, BonusGameState miniGameState) => new BonusDtoBase(miniGameState);

        protected override BonusDtoBase CreateFinishDto(CommonResponse response, BonusGameState miniGameState) => new BonusDtoBase(miniGameState);
    }
}
