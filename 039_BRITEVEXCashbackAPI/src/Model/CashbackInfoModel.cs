/*
 * Wraps one read-only card count; Empty is a shared instance with zero cards.
 */
namespace BRITEVEX.Cashback.API.Model
{
    public class CashbackInfoModel
    {
        public readonly int CardsCount; 

        public static readonly CashbackInfoModel Empty = new CashbackInfoModel(0);

        public CashbackInfoModel(int cardsCount)
        {
            CardsCount = cardsCount;
        }
    }
}
