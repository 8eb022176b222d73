/*
 * Lists seven popup outcomes; Nothing is 0 and so the default, and DialogClosed is 6.
 */
namespace BRITEVEX.Dashes.Common
{
	public enum DashesPopupResult
	{
		Nothing,
		Success,
		Close,
		Error,
		Accept,
		Undefined,
		DialogClosed
	}
}
