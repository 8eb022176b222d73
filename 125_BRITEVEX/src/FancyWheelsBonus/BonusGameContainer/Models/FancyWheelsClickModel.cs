/*
 * Holds one click response as immutable data: the base click state, plus either a choice result, a
 * wheel result or both. FancyWheelsActionBuilder checks ChoiceItemDto and WheelItemDto for null,
 * and animates only the parts that are present.
 */
using BonusGame.Api.Model.Dto;
using BRITEVEX.FancyWheelsBonus.BonusGameContainer.Builders;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.FancyWheelsBonus.BonusGameContainer.Models
{
    public class FancyWheelsClickModel : MiniGameClickModel
    {
        public bool IsMfe { get; }
        public double AverageBet { get; }
        public ChoiceItemDto ChoiceItemDto { get; }
        public WheelItemDto WheelItemDto { get; }
        /// <summary>
        /// Shown directly in wheelRemaining. A value of 1 also switches txt_wheelRemaining to its
        /// "show" state.
        /// </summary>
        public int SpinsLeft { get; }
        public BonusGameData BonusGameData { get; }

        public FancyWheelsClickModel(
            MiniGameClickState state,
            bool isMfe,
            double averageBet,
            ChoiceItemDto choiceItemDto,
            WheelItemDto wheelItemDto,
            int spinsLeft,
            BonusGameData bonusGameData
            )
            : base(state)
        {
            IsMfe = isMfe;
            AverageBet = averageBet;
            ChoiceItemDto = choiceItemDto;
            WheelItemDto = wheelItemDto;
            SpinsLeft = spinsLeft;
            BonusGameData = bonusGameData;
        }
    }
}
