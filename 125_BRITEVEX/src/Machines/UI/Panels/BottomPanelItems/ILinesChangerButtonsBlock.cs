/*
 * Lines up and down buttons: click and long-click events for each direction, plus show, enable and
 * disable calls.
 */
using System;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface ILinesChangerButtonsBlock
	{
		event Action LinesIncreaseClick;
		event Action LinesDecreaseClick;
		event Action LinesIncreaseLongClick;
		event Action LinesDecreaseLongClick;

		void Show();
		void Disable();
		void Enable();
	}
}
