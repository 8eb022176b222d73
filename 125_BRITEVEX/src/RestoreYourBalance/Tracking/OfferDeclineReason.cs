namespace BRITEVEX.RestoreYourBalance.Tracking
{
	public enum OfferDeclineReason
	{
		/// <summary>
		/// NotDeclined is -1, so any value of 0 or above is a real decline reason.
		/// </summary>
		NotDeclined = -1,
		User = 0, //< user declined offer
		FreeSpinsWin = 1, //< player win during free spins
		BonusWin = 2, //< player win during any bonus
		JackpotWin = 3, //< player win jackpot
		MachineFeatureWin = 4, //< player win during collapse/crush/lifegain and other
		BalanceValidation = 5, //< It is crucial situation when we receive wrong balance from server
		BalanceDeltaValidation = 6, //< It is crucial situation when we receive wrong balance delta from server
		ResourceFail = 7, //< Field to store error with loading resources
		PaymentPageFail = 8, //< Field to store error with loading payment page
		PurchaseFail = 9, //< Field to store error with failed purchase
		ClientCancelled = 10, //< Payment Page was opened but client cancelled purchase
	}
}
