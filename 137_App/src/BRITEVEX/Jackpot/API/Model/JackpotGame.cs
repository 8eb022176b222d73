// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotGame is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class JackpotGame
    {
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotPoolType[] EligiblePoolTypes(double currentBet) => default;
        public virtual global::BRITEVEX.Jackpot.API.Dto.JackpotEligibilityScreenDto GetEligibilityScreen(int userLevel) => default;
        public virtual bool IsGameWithJackpot() => default;
        public virtual bool IsJackpotEnabledForGame(dynamic feature) => default;
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotInfo Jackpot { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotPoolType[] NotEligiblePoolTypes(double currentBet) => default;
    }
}
