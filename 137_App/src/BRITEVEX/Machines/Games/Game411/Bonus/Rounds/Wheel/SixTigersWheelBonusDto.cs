// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game411.Bonus.Rounds.Wheel.SixTigersWheelBonusDto is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game411.Bonus.Rounds.Wheel
{
    public partial class SixTigersWheelBonusDto : global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusDtoBase
    {
        public SixTigersWheelBonusDto(global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusGameState bonusGameState) : base(bonusGameState) { }
        public virtual int JackpotAmount { get; set; }
        public virtual dynamic JackpotType { get; set; }
        public virtual int Multiplier { get; set; }
        public virtual dynamic WinSector { get; set; }
    }
}
