// Written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotEligibilityScreenModel, a slot's eligibility request: its game,
// its max and current total bets, and whether it is in a respin, free spins, a scatter or a bonus.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotEligibilityScreenModel
    {
        public JackpotEligibilityScreenModel() { }
        public virtual dynamic GameModel { get; set; }
        public virtual bool IsBonus { get; set; }
        public virtual bool IsFreeSpins { get; set; }
        public virtual bool IsRrespin { get; set; }
        public virtual bool IsScatter { get; set; }
        public JackpotEligibilityScreenModel(global::BRITEVEX.Games.API.Model.GameModel gameInfo, double maxTotalBet, double totalBet, bool arg3, bool arg4, dynamic isScatter, dynamic isBonus)
        {
            GameModel = gameInfo;
            MaxTotalBet = maxTotalBet;
            TotalBet = totalBet;
            IsRrespin = arg3;
            IsFreeSpins = arg4;
            IsScatter = isScatter;
            IsBonus = isBonus;
        }
        public virtual double MaxTotalBet { get; set; }
        public virtual dynamic TotalBet { get; set; }
    }
}
