namespace BRITEVEX.PiggyBank.TextProvider
{
	/// <summary>
	/// PiggyBank Popup TextProvider
	/// </summary>
	public interface IPiggyBankPopupTextProvider
	{
		/// <summary>
		/// Title shown while the piggy is being broken, as opposed to the default title below.
		/// </summary>
		string GetBreakingProcessTitleText();

		string GetDefaultTitleText();
	}
}
