// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game423.Bonus.MontezumaBonusDto is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public partial class MontezumaBonusDto
    {
        public MontezumaBonusDto() { }
        public MontezumaBonusDto(int regularFreeSpinsCount, int superFreeSpinsCount, global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusGameState bonusGameState) { }
    }
}
