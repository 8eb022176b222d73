/*
 * Hides the free-spin indicator on both end-of-free-spin transitions, with the handlers registered
 * before the base initialization runs.
 */
using Monosyne.Events;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game297.Slot
{
	internal class KingGoldFreeSpinIndicatorComponent : FreeSpinsIndicatorComponent
	{
		protected override void OnInitialize()
		{
			StateMachine.StopToEndFreeSpin.Triggered += _ => { HideIndicator(); };
			StateMachine.StopToEndGiftFreeSpin.Triggered += _ => { HideIndicator(); };
			base.OnInitialize();
		}
  }
}
