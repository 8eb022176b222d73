/*
 * Stop button contract: a stop event plus enable and disable.
 */
using System;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IStopButton
	{
		event Action Stop;

		void Enable();
		void Disable();
	}
}
