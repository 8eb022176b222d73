/*
 * Internal custom bottom panel contract with show and hide calls.
 */
namespace BRITEVEX.Machines.UI.Panels
{
	interface ICustomBottomPanel
	{
		void Show();

		void Hide();
	}
}
