// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game423.Bonus.MontezumaBonusDto is used here but not held by this program.
// Machine 423's bonus round data (its re-skin 457 builds on it): a data-driven bonus round's data with the regular and
// super free spins counts.

namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public partial class MontezumaBonusDto : global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusDtoBase
    {
        public MontezumaBonusDto(int regularFreeSpinsCount, int superFreeSpinsCount, global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusGameState bonusGameState) : base(bonusGameState)
        {
            RegularFreeSpinsCount = regularFreeSpinsCount;
            SuperFreeSpinsCount = superFreeSpinsCount;
        }

        public int RegularFreeSpinsCount { get; }

        public int SuperFreeSpinsCount { get; }
    }
}
