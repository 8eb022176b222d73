/*
 * Internal double button contract: a click event plus show, enable and disable.
 */
using System;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	interface IDoubleButton
	{
		event Action DoubleClick;

		void Show();
		void Disable();
		void Enable();
	}
}
