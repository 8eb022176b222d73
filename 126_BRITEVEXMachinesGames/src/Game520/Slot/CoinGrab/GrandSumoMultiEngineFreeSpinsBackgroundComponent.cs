/*
 * Drives the state machines of four scene nodes: the reels, the reel background, the slot
 * background and the additional elements. Each state name is a prefix with a numeric suffix.
 * Regular spins set every node to suffix 0. Free spins do the same except that the slot background
 * gets 1. An engine change to a non-zero engine, or recovery into respins, moves the slot and reel
 * backgrounds to 2. The respin hook itself changes nothing. The recovery handler is attached in
 * OnInitialize and detached in OnDispose, so both must run on the same instance.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Games.Game520.Slot.MachineEvents;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    public class GrandSumoMultiEngineFreeSpinsBackgroundComponent : CashSlotMultiEngineFreeSpinsBackgroundComponentV3
    {
        private ExtendedRespinGameStateMachine<SpinResponseEx> _gameStateMachine;
        private ControlNode _additionalElements;
        private ControlNode _reel;


        public override void SetFreeSpinBg()
        {
            // The interpolation inserts a constant, so this always yields "gamefield_0". The same
            // holds for every state name built in this class.
            SetActiveState(_reel, $"gamefield_{0}");
            SetActiveState(ReelBgObject, $"reels_bg_{0}");
            SetActiveState(SlotBgObject, $"game_bg_{1}");
            SetActiveState(_additionalElements, $"gamefield_{0}");
        }

        protected override void OnInitialize()
        {
            _additionalElements = GameEnvironment.RootScene.FindById<ControlNode>("additionalElements");
            _reel = GameEnvironment.RootScene.FindById<ControlNode>("reels");
            // The cast throws if the environment's state machine is not an
            // ExtendedRespinGameStateMachine<SpinResponseEx>.
            _gameStateMachine = (ExtendedRespinGameStateMachine<SpinResponseEx>) GameEnvironment.GameStateMachine;

            // The node fields and this subscription are set up before base initialization runs.
            _gameStateMachine.InitToRespinsRecovery.Triggered += InitToRespinsRecovery_OnTriggered;
            base.OnInitialize();
        }

        protected override void OnDispose()
        {
            _gameStateMachine.InitToRespinsRecovery.Triggered -= InitToRespinsRecovery_OnTriggered;
            base.OnDispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            var changeReelObjectEvent = e as ChangeReelObjectEvent;
            // Only engine change events with a non-zero engine index switch the backgrounds. Every
            // event, matched or not, is still passed to the base handler.
            if (changeReelObjectEvent != null && changeReelObjectEvent.EngineIndex != 0)
            {
                SetActiveState(SlotBgObject, $"game_bg_{2}");
                SetActiveState(ReelBgObject, $"reels_bg_{2}");
            }
            return base.HandleEvent(e);
        }

        protected override void SetReSpinsBg()
        {
            // This intentionally does nothing. The respin look comes from the engine change event
            // or the recovery handler instead.
            return;
        }

        protected override void SetRegularSpinBg()
        {
            SetActiveState(_reel, $"gamefield_{0}");
            SetActiveState(ReelBgObject, $"reels_bg_{0}");
            SetActiveState(SlotBgObject, $"game_bg_{0}");
            SetActiveState(_additionalElements, $"gamefield_{0}");
        }

        private void InitToRespinsRecovery_OnTriggered(Monosyne.Events.Event obj)
        {
            SetActiveState(SlotBgObject, $"game_bg_{2}");
            SetActiveState(ReelBgObject, $"reels_bg_{2}");
        }
    }
}
