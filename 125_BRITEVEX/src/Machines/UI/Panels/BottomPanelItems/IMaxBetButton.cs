/*
 * Max-bet button contract: a click event plus enable and disable.
 */
using System;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IMaxBetButton
	{
		event Action MaxBetClick;

		void Enable();
		void Disable();
	}
}
