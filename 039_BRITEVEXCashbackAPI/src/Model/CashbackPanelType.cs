/*
 * Enumerates panel layouts with explicit integer values from 0 to 19; Unknown is 0, the default of
 * an unassigned field.
 */
namespace BRITEVEX.Cashback.API.Model
{
    public enum CashbackPanelType
    {
    	Unknown = 0,

	    OnlyRegularCashback = 1,
	    OnlyActivePayback = 2,
	    OnlyDisabledPayback = 3,
	    RegularCachbackAndActivePayback = 4,
	    RegularCachbackAndDisabledPayback = 5,
	    RegularCachbackAndGoldenBonus = 6,
	    OnlyGoldenBonus = 7,

	    /// <summary>
	    /// Every member has an explicit number, so adding or reordering names leaves the existing
	    /// integer values unchanged.
	    /// </summary>
	    NoCashback = 8,
	    RegularCashback = 9,
	    Payback = 10,
	    PaybackUnavailable = 11,
	    PaybackUnavailableActiveCashback = 12,
	    RegularCashbackWithPayback = 13,
	    RegularCashbackWithPaybackUnavailable = 14,
	    RegularCashbackWithGoldenBonusAndPayback = 15,
	    UncompletedWagerTooltip = 16,
	    CompletedWagerTooltip = 17,
	    UncompletedWagerIcon = 18,
	    CompletedWagerIcon = 19
    }
}
