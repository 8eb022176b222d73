/*
 * Carries the picker's start data: the base start state plus average bet, text id and chip amount,
 * set once in the constructor.
 */
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Model
{
    public class CasinoBonusPickerStartModel : MiniGameStartModel
    {
        public readonly double AverageBet;
        public readonly int ChipsAmount;
        public readonly int TextId;

        /// <summary>
        /// Parameter order is bet, text id, chips, which differs from the field order above.
        /// </summary>
        public CasinoBonusPickerStartModel(MiniGameStartState state, double averageBet, int textId, int chipsAmount) :
            base(state)
        {
            AverageBet = averageBet;
            ChipsAmount = chipsAmount;
            TextId = textId;
        }
    }
}
