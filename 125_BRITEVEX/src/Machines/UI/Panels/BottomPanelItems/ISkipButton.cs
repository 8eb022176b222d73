/*
 * Skip button contract: a skip event plus enable and disable.
 */
using System;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface ISkipButton
	{
		event Action Skip;

		void Enable();
		void Disable();
	}
}
