/*
 * Turns three slot state machine transitions into the same watermark animation event on the event
 * bus: the start of a spin request, the arrival of its response, and the reels stopping. Each
 * event carries a trigger name that joins the slot state with the transition. Handlers are
 * attached in OnStart and detached in OnStop, and that pairing keeps them from firing once the
 * component has stopped.
 */
using EventBus;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;


namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common
{
    public class IconWatermarksSlotIntegrationComponent : SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;

        public IconWatermarksSlotIntegrationComponent(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnStart()
        {
            base.OnStart();

            StateMachine.BeginMakeRequest.Entering += OnSpin;
            StateMachine.MakeRequest.Entered += OnSpinResponse;
            StateMachine.Stop.Entered += OnReelsStopped;
        }

        protected override void OnStop()
        {
            StateMachine.BeginMakeRequest.Entering -= OnSpin;
            StateMachine.MakeRequest.Entered -= OnSpinResponse;
            StateMachine.Stop.Entered -= OnReelsStopped;

            base.OnStop();
        }

        private void OnSpin()
        {
            _eventBusService.Publish("BRITEVEX.IconWatermarks", "StartIconWatermarksAnimation", PrepareTriggerName("OnSpin"));
        }

        private void OnSpinResponse()
        {
            _eventBusService.Publish("BRITEVEX.IconWatermarks", "StartIconWatermarksAnimation", PrepareTriggerName("OnSpinResponse"));
        }

        private void OnReelsStopped()
        {
            _eventBusService.Publish("BRITEVEX.IconWatermarks", "StartIconWatermarksAnimation", PrepareTriggerName("OnReelsStopped"));
        }

        private string PrepareTriggerName(string trigger)
        {
            // Only the spin trigger reads CurrentResponse, while the response and stop triggers
            // read PreviousResponse. A pending free spin wins over a pending respin. With both
            // flags set and trigger OnReelsStopped, the result is
            // "RegularFreespins_OnReelsStopped"; with neither flag set it is
            // "Regular_OnReelsStopped".
            var response = trigger == "OnSpin" ? CurrentResponse : PreviousResponse;

            var slotState = global::BRITEVEX.Machines.Slots.Components.Infra.SlotState.Regular;
            if (response.Spin.NextSpinWillBeFreeSpin)
            {
                slotState = global::BRITEVEX.Machines.Slots.Components.Infra.SlotState.RegularFreespins;
            }
            else if (response.Respin.NextSpinWillBeRespin)
            {
                slotState = global::BRITEVEX.Machines.Slots.Components.Infra.SlotState.RegularRespin;
            }

            return string.Format("{0}_{1}", slotState, trigger);
        }
    }
}
