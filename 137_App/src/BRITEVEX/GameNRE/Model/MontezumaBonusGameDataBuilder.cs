// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MontezumaBonusGameDataBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MontezumaBonusGameDataBuilder
    {
        public virtual global::BRITEVEX.Machines.Games.Game423.Bonus.MontezumaBonusDto CreateDto(global::BRITEVEX.GameNRE.Model.CommonResponse response, global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusGameState bonusGameState) => default;
    }
}
