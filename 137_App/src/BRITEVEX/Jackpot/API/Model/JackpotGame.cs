// Written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotGame, a game's jackpot: the jackpot it plays for (its kind and
// pools), the pools a bet is eligible for (those whose minimum bet it reaches) and those it is not, whether the jackpot
// feature shows this game's kind. The eligibility screens' data is the server's (the game keeps those it was given).
using System.Linq;
using BRITEVEX.Jackpot.API.Dto;

namespace BRITEVEX.Jackpot.API.Model
{
    public class JackpotGame
    {
        public JackpotInfo Jackpot { get; set; }

        /// <summary>The eligibility screens the server gave the game.</summary>
        public JackpotEligibilityScreenDto[] EligibilityScreens { get; set; } = new JackpotEligibilityScreenDto[0];

        public JackpotPoolType[] EligiblePoolTypes(double currentBet) =>
            (Jackpot?.Pools ?? new Monosyne.Ext.JackpotPool[0]).Where(pool => pool.MinBetAmount <= currentBet).Select(pool => pool.Type).ToArray();

        public JackpotPoolType[] NotEligiblePoolTypes(double currentBet) =>
            (Jackpot?.Pools ?? new Monosyne.Ext.JackpotPool[0]).Where(pool => pool.MinBetAmount > currentBet).Select(pool => pool.Type).ToArray();

        /// <summary>The game's first eligibility screen (the same for every level here: the screens name no level).</summary>
        public JackpotEligibilityScreenDto GetEligibilityScreen(int userLevel) => EligibilityScreens?.FirstOrDefault();

        public bool IsJackpotEnabledForGame(JackpotFeature feature) => Jackpot != null && feature != null && feature.ShowUi(Jackpot.JackpotKind);
    }
}
