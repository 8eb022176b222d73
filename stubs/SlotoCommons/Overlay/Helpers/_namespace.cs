// Stand-in for the SlotoCommons.Overlay.Helpers namespace, which 125's AddSecondCurrencyButtonCommand and SecondCurrencyBalanceController imports; no type of it is used there.
namespace SlotoCommons.Overlay.Helpers
{
}
