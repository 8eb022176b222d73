// Machine 395's bonus piece, held by no file, written from its caller (Game521's bonus scenario, built from 395's pieces): the
// bonus round's data builder: each answer of the round (start, restore, click, finish) becomes the round's DTO in that state.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseDataBuilder : BonusDataBuilderBase
    {
        protected override BonusDtoBase CreateStartDto(CommonResponse response, BonusGameState miniGameState) => new BonusDtoBase(miniGameState);

        protected override BonusDtoBase CreateRestoreDto(CommonResponse response, BonusGameState miniGameState) => new BonusDtoBase(miniGameState);

        protected override BonusDtoBase CreateClickDto(CommonResponse response, BonusGameState miniGameState) => new BonusDtoBase(miniGameState);

        protected override BonusDtoBase CreateFinishDto(CommonResponse response, BonusGameState miniGameState) => new BonusDtoBase(miniGameState);
    }
}
