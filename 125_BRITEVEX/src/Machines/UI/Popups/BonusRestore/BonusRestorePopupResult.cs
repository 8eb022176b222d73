/*
 * Popup outcomes: interrupted externally, start the bonus, or ignore it.
 */
namespace BRITEVEX.Machines.UI.Popups.BonusRestore
{
	public enum BonusRestorePopupResult
	{
		InterruptedExternally,
		StartBonus,
		IgnoreBonus
	}
}
