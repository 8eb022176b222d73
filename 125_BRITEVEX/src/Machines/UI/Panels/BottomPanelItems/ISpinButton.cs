/*
 * Spin button contract: a spin event plus enable and disable.
 */
using System;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface ISpinButton
	{
		event Action Spin;

		void Enable();
		void Disable();
	}
}
