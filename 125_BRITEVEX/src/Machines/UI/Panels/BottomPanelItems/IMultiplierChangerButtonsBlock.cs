/*
 * Multiplier up and down buttons, shaped like the bet changer: click, long-click and long-tap-up
 * events for each direction, the widget state of each button, and show, enable and disable calls.
 */
using System;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IMultiplierChangerButtonsBlock
	{
		event Action MultiplierIncreaseClick;
		event Action MultiplierDecreaseClick;
		event Action MultiplierIncreaseLongClick;
		event Action MultiplierDecreaseLongClick;
		event Action MultiplierIncreaseLongTapUpEvent;
		event Action MultiplierDecreaseLongTapUpEvent;

		WidgetState IncreaseButtonState { get; }
		WidgetState DecreaseButtonState { get; }

		void Show();
		void Disable();
		void Enable();
	}
}
