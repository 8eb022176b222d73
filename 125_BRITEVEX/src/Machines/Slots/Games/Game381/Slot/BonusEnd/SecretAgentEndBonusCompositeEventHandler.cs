/*
 * When a bonus game ends, removes progressive triggers whose popup was opened from the bonus
 * response, then re-dispatches the end-of-bonus state event with the corrected response. All of
 * this happens before the base end-bonus handler runs.
 */
using System;
using Core.Controllers.Infra.Events;
using Monosyne;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.BonusEnd
{
	internal class SecretAgentEndBonusCompositeEventHandler : EndBonusCompositeEventHandler
	{
		public SecretAgentEndBonusCompositeEventHandler(MegaWinPopupComponent megaWinComponent, CommandFactory commandFactory, MachinesEventAggregator eventAggregator) : base(megaWinComponent, commandFactory, eventAggregator) { }

		protected override bool HandleEvent(IEvent e)
		{
			// The correction runs before base.HandleEvent, so the base handler sees the filtered
			// trigger list.
			if (e is BonusGameEndedEvent)
				CorrectProgressiveFeature();
			return base.HandleEvent(e);
		}
		private void CorrectProgressiveFeature()
		{
			StateMachine.Bonus.CurrentResponse.FeaturesTrigger = GetAllFeaturesTriggersExceptFinishedProgressive();
            // The corrected bonus response is dispatched as a SlotStateBaseEvent named after
            // BonusGameEndedEvent, with null for the other two arguments.
            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent(nameof(BonusGameEndedEvent),
                StateMachine.Bonus.CurrentResponse, null, null));
		}
		private NreFeaturesTrigger[] GetAllFeaturesTriggersExceptFinishedProgressive()
		{
			// A trigger is kept unless its TargetType is "PROGRESSIVE_FEATURE" and its WinType is
			// PROGRESSIVE_POPUP_OPENED. For example, a "PROGRESSIVE_FEATURE" trigger with any
			// other win type stays in the array.
			return Array.FindAll(StateMachine.Bonus.CurrentResponse.FeaturesTrigger,
				trigger => !trigger.TargetType.Equals("PROGRESSIVE_FEATURE") ||
				trigger.WinType != FeaturesType.PROGRESSIVE_POPUP_OPENED);
		}
	}
}
