namespace BRITEVEX.Cashback.API.Model
{
    public enum CashbackPanelType
    {
    	/// <summary>
    	/// Values are set explicitly; keep them when adding or reordering entries. Unknown is the
    	/// default zero.
    	/// </summary>
    	Unknown = 0,

	    OnlyRegularCashback = 1,
	    OnlyActivePayback = 2,
	    OnlyDisabledPayback = 3,
	    RegularCachbackAndActivePayback = 4,
	    RegularCachbackAndDisabledPayback = 5,
	    RegularCachbackAndGoldenBonus = 6,
	    OnlyGoldenBonus = 7
    }
}
