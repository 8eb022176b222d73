/*
 * Bet up and down buttons: click, long-click and long-tap-up events for each direction, the widget
 * state of each button, and show, enable and disable calls.
 */
using System;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IBetChangerButtonsBlock
	{
		event Action BetIncreaseClick;
		event Action BetDecreaseClick;
		event Action BetIncreaseLongClick;
		event Action BetDecreaseLongClick;
		event Action BetIncreaseLongTapUpEvent;
		event Action BetDecreaseLongTapUpEvent;

		WidgetState IncreaseButtonState { get; }
		WidgetState DecreaseButtonState { get; }

		void Show();
		void Disable();
		void Enable();
	}
}
