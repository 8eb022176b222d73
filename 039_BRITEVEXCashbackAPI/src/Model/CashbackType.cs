/*
 * Lists cashback kinds; Unknown has the value 0 and marks the Empty status item.
 */
namespace BRITEVEX.Cashback.API.Model
{
    public enum CashbackType
    {
        Unknown,
        RegularCashback,
        Payback,
        GoldenBonus,
        Gorilla,
        Leprechaun,
        Wager,
        Income,
        Loss
    }
}
