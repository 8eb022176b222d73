// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.DiceBonusModelData is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class DiceBonusModelData : global::BRITEVEX.MinigameCore.Dto.DiceBonusModelData
    {
        public DiceBonusModelData() { }
        public DiceBonusModelData(global::BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto.LevelType arg0, dynamic totalWin, int arg2, dynamic levelWin, bool isJackpotWin, double grandJackpotPrizePool, dynamic arg6, int scaleMeterSize, dynamic arg8, global::BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto.DiceBonusRollTitleMode titleMode, bool arg10) { }
    }
}
