/*
 * Reports whether a bank scroll view is available and returns it as an IDashesBarItemView.
 */
namespace BRITEVEX.Dashes.Common.View
{
	public interface IDashesBankViewProvider
	{
		bool IsScrollViewAvailable { get; }
		IDashesBarItemView GetBankScrollView();
	}
}
