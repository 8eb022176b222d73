/*
 * Immutable snapshot that combines the cards state and the balance with two display flags; every
 * value is fixed at construction, and the nested models are held by reference.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    internal class GameStateModel
    {
        public readonly CardsModel CardsState;
        public readonly BalanceModel Balance;
        public readonly bool ShowTitle;
        public readonly bool ShowIntro;


        public GameStateModel(CardsModel cardsState, BalanceModel balance, bool showTitle, bool showIntro)
        {
            CardsState = cardsState;
            Balance = balance;
            ShowTitle = showTitle;
            ShowIntro = showIntro;
        }
    }
}
