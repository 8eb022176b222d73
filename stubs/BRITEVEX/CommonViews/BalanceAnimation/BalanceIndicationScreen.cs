// Stand-in for the framework's list of screens that show the balance indication (BRITEVEX.CommonViews.BalanceAnimation).
namespace BRITEVEX.CommonViews.BalanceAnimation
{
    public enum BalanceIndicationScreen
    {
        Bonuses,
        FaceliftPaymentPage,
        JustContestWinPopup,
        LevelUp,
        LottoBonus,
        WebFatPopUp,
        WinResult,
        Awards,
        AdventuresCoinsPrize
    }
}
