/*
 * Auto-spin control contract. It raises events to start with a chosen AutoSpinValue, to stop, and
 * to open the panel. Init supplies the value list.
 */
using BRITEVEX.Machines.Slots.Components.Autospins;
using System;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IAutoSpin
	{
		event Action<AutoSpinValue> AutoSpin;
		event Action StopAutoSpin;

		event Action InvokePanel;

		void Init(AutoSpinValue[] values);

		void Pause();
		void Resume();

		void SetSpinCount(int value);

		void Show();
		void Enable();
		void Disable();
		void ReleaseSpinButton();
	}

}
