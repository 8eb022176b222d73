/*
 * Paytable button contract: a click event plus enable and disable.
 */
using System;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IPaytableButton
	{
		event Action PaytableClick;

		void Enable();
		void Disable();
	}
}
