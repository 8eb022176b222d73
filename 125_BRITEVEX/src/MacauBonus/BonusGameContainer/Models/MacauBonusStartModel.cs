/*
 * Builds the start model from a preview response and launch data. It parses items into cards and
 * sectors, marks each card active unless it is already selected, and copies picks, round, bet and
 * multiplier from the preview info. The starting total win is the initial multiplier times the
 * bet.
 */
namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    using System.Linq;

    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;

    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.MinigameCore.Dto;

    public class MacauBonusStartModel : BonusGameStartModel
    {
        public MacauBonusData Data;

        public int PicksLeft;
        public int GameRound;
        public bool IsMfe;
        public double Bet;
        public double InitialMultiplier;
        public double TotalWin;
        public string BonusType;

        public MacauBonusStartModel(BonusGameApiPreviewDto response, MiniGameStartState state, BonusGameData bonusGameData)
            : base(state)
        {
            this.IsMfe = bonusGameData.LaunchMode == BonusLaunchModes.Mfe;
            this.Data = new MacauBonusData(response.items, response.combinations);
            // Ordered by card Id, so each entry is true while that card is still unpicked; for
            // example, if card 2 is picked, the third entry is false.
            this.AllItemsActivityStates = this.Data.Cards.OrderBy(c => c.Id).Select(c => !c.Selected).ToArray();

            var previewInfo = response.info.ToObject<MacauBonusPreviewInfoDto>();

            this.PicksLeft = previewInfo.picksLeft;
            this.GameRound = previewInfo.gameRound;
            this.Bet = previewInfo.seed;
            this.InitialMultiplier = previewInfo.simpleValues.winMultiplier;
            // For example, a multiplier of 4 and a seed of 250 give a total win of 1000, while a
            // zero multiplier gives zero.
            this.TotalWin = this.InitialMultiplier * this.Bet;
            this.BonusType = bonusGameData.Type;
        }
    }
}
