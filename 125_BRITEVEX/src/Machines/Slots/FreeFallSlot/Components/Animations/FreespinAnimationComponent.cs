/*
 * Sets up the free spin animations for the free fall slot. OnInitialize attaches factories to the
 * state machine's free spin, gift spin and respin transitions; each takes the response and builds
 * a line or bang animation with the free fall action plan builder. OnStart subscribes to the slot
 * state's free spin start and before-stop events, which disable and re-enable the cheat area
 * through the event aggregator, and OnStop removes those handlers. When a spin wins nothing, its
 * own animation is just a pause.
 */
using Monosyne.Actions.Interval;
using static ReelsEngine.BaseGame.ActionPlans;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.FreeFallSlot.Transitions;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components.Animations
{
    internal class FreespinAnimationComponent : Slots.Components.Animations.FreespinAnimationComponent
    {
        private readonly MachinesEventAggregator _machinesEventAggregator;

        /// <summary>
        /// Passes null to the base constructor; the aggregator is the only dependency kept here.
        /// </summary>
        public FreespinAnimationComponent(MachinesEventAggregator machinesEventAggregator)
            : base(null)
        {
            _machinesEventAggregator = machinesEventAggregator;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The state machine must be a FreeFallGameStateMachine<SpinResponseEx>, since the as
            // cast yields null for any other type and jsm is used without a check.
            var jsm = StateMachine as FreeFallGameStateMachine<SpinResponseEx>;
            var japb = GameEnvironment.GetActionPlanBuilder<FreeFallActionPlanBuilder>();

            // Going from a free spin into a respin shows the line animation for the current
            // response, using the free spin config and the regular spin sound model.
            jsm.FreeSpinToRespin.SetLazyAnimation(r => japb.BuildFreeSpinsLineAnimation(r.WinLines, r.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.RegularSpinSoundModel));
            // The bang animation gets the previous respin response's win lines and view reels
            // together with the new response's view reels; the same call serves the return to free
            // spins and the stop.
            jsm.RespinToFreeSpin.SetLazyAnimation(r => japb.BuildBangAnimation(jsm.Respin.PreviousResponse.WinLines, jsm.Respin.PreviousResponse.ViewReels, r.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.RegularSpinSoundModel));
            jsm.RespinToStop.SetLazyAnimation(r => japb.BuildBangAnimation(jsm.Respin.PreviousResponse.WinLines, jsm.Respin.PreviousResponse.ViewReels, r.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.RegularSpinSoundModel));
            // The gift spin transitions mirror the free spin ones but use the free spin sound
            // model.
            jsm.GiftSpinToRespin.SetLazyAnimation(r => japb.BuildFreeSpinsLineAnimation(r.WinLines, r.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel));
            jsm.RespinToGiftSpin.SetLazyAnimation(r => japb.BuildBangAnimation(jsm.Respin.PreviousResponse.WinLines, jsm.Respin.PreviousResponse.ViewReels, r.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel));
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Subscribed here and removed in OnStop, so the handlers are attached only between
            // start and stop.
            GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.BeforeStopFreeSpins += OnEndFreeSpins;
        }

        protected override void OnStop()
        {
            base.OnStop();

            GameEnvironment.SlotState.StartFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.BeforeStopFreeSpins -= OnEndFreeSpins;
        }

        protected override AbstractIntervalAction CreateFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // No win lines gives a pause of the free spin config's NoWinDelay; any win returns a
            // zero-length empty action instead.
            return response.WinLines.Count == 0 ? global::ReelsEngine.BaseGame.ActionPlans.Delay(GameEnvironment.GameConfig.FreeSpinConfig.NoWinDelay) : (AbstractIntervalAction) new EmptyIntervalAction(0f);
        }

        protected override AbstractIntervalAction CreateGiftFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // Gift free spins use exactly the free spin behaviour.
            return CreateFreeSpinAnimation(apb, response);
        }

        /// <summary>
        /// Handles the slot state's before-stop event and re-enables the cheat area.
        /// </summary>
        private void OnEndFreeSpins(SpinResponseEx spinResponseEx)
        {
            _machinesEventAggregator.EnableChaetArea.Raise();
        }

        private void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            _machinesEventAggregator.DisableCheatArea.Raise();
        }
    }
}
