/*
 * Postponed condition for the mega win popup, tied to the personal jackpot animation. Custom
 * events are accepted only when they are of type ShowMegaWinPopupAfterJackpotEvent. State machine
 * events are accepted only while the jackpot animation component reports no jackpot won. Once a
 * jackpot is won, the custom event is the only accepted trigger.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game489.MegaWin
{
    public class SmokinRapidPostPonedConditionComponent : PostponedConditionComponent
    {
        private BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto _featuresEventDto;
        private readonly PersonalJackpotPopupAnimationComponent _jackpotPanelAnimationComponent;

        public SmokinRapidPostPonedConditionComponent(
            PersonalJackpotPopupAnimationComponent jackpotPanelAnimationComponent)
        {
            _jackpotPanelAnimationComponent = jackpotPanelAnimationComponent;
        }

        public override bool ShouldHandleCustomEvent(IEvent e)
        {
            return e is ShowMegaWinPopupAfterJackpotEvent;
        }

        public override bool ShouldHandleStateMachineEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            return !IsPostponedByJackpot();
        }

        private bool IsPostponedByJackpot()
        {
            return _jackpotPanelAnimationComponent.IsJackpotWon;
        }
    }
}
