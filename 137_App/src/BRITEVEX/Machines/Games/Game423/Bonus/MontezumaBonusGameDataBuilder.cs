// Stand-in: machine 423's own bonus data is not in the tree (machine 457 re-skins it); every state of the round is the dto
// CreateDto makes (the plain one: the state, no free spins counted).
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public class MontezumaBonusGameDataBuilder : BonusDataBuilderBase
    {
        public virtual MontezumaBonusDto CreateDto(CommonResponse response, BonusGameState bonusGameState) =>
            new MontezumaBonusDto(0, 0, bonusGameState);

        protected override BonusDtoBase CreateStartDto(CommonResponse response, BonusGameState miniGameState) => CreateDto(response, miniGameState);

        protected override BonusDtoBase CreateRestoreDto(CommonResponse response, BonusGameState miniGameState) => CreateDto(response, miniGameState);

        protected override BonusDtoBase CreateClickDto(CommonResponse response, BonusGameState miniGameState) => CreateDto(response, miniGameState);

        protected override BonusDtoBase CreateFinishDto(CommonResponse response, BonusGameState miniGameState) => CreateDto(response, miniGameState);
    }
}
