/*
 * Shows a retrigger badge that counts extra free-spin sessions, and hides it when free spins end
 * or when a bonus or scatter state is entered. Updates come from two sources: event bus messages
 * subscribed in the constructor, and game state machine events attached during initialization.
 * Both lead into UpdateIndicator or directly into the show and text helpers. The count is kept in
 * _fsRetriggerDisplayValue and visibility in _fsRetriggerVisible. Show, hide and the text write
 * each consult these fields, so the badge only appears for a count of at least one and its text is
 * only written while it is visible.
 */
using System;
using System.Collections.Generic;
using EventBus;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Infra.StateMachine;

namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.FreeSpins
{
    public class SuperBucksFreeSpinsSessionsIndicatorComponent : SlotComponentBase
    {
        private const string FsRetriggerNode = "retrigger";
        private const string FsRetriggerTxtId = "num_rt";

        private const int FsRetriggerTxtMinValue = 1;

        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Holds the event bus subscriptions made in the constructor so that disposal can release
        /// them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        private ControlNode _fsRetriggerNode;

        private bool _fsRetriggerVisible;
        private int _fsRetriggerDisplayValue;

        public SuperBucksFreeSpinsSessionsIndicatorComponent(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();

            _subscriptions.Add(_eventBusService.Subscribe<ArtEngine.Base.ArtEngine.Exec.FeatureDtoEvent>("ConfigEvents", "updateFreespins", (featureDtoEvent) =>
            {
                // The feature event's payload is not used; the indicator is refreshed from the
                // free-spin state's current response instead.
                UpdateIndicator(GameEnvironment.GameStateMachine.FreeSpin.CurrentResponse);
            }));

            // A bonus game that grants free spins shows the badge using the count already stored,
            // without reading a new response.
            _subscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFreeSpinsGiven", OnBonusGameFreeSpinsGiven));
        }

        protected override void OnInitialize()
        {
            _fsRetriggerNode = GameEnvironment.RootScene.FindById<ControlNode>(FsRetriggerNode);

            StateMachine.BeginFreeSpins.ParamedExited += BeginFreeSpinsOnParamedExited;
            StateMachine.FreeSpinRecovery.ParamedEntered += FreeSpinRecoveryOnParamedEntered;
            StateMachine.GiftSpinRecovery.ParamedEntered += ((current, past) => { UpdateIndicator(current, null); });
            StateMachine.BeginMakeRequest.ParamedEntering += BeginMakeRequestOnParamedEntering;
            StateMachine.FreeSpin.ParamedEntered += FreeSpinOnParamedEntered;
            StateMachine.GiftSpin.ParamedEntered += UpdateIndicator;
            StateMachine.BonusToFreeSpin.Triggered += _ => { UpdateIndicator(StateMachine.BonusToFreeSpin.CurrentResponse); };
            StateMachine.BonusToGiftSpin.Triggered += _ => { UpdateIndicator(StateMachine.BonusToGiftSpin.CurrentResponse); };
            StateMachine.BonusToBeginGiftSpin.Triggered += _ => { UpdateIndicator(StateMachine.BonusToGiftSpin.CurrentResponse); };
            StateMachine.EndOfFreeSpins.Entered += EndOfFreeSpinsOnEntered;
            StateMachine.Bonus.Entering += HideIndicator;
            StateMachine.Scatter.Entering += HideIndicator;

            base.OnInitialize();
        }

        protected virtual void UpdateIndicator(SpinResponseEx response, SpinResponseEx previous = null)
        {
            // Outside free spins, responses are ignored and the badge keeps whatever state it had.
            if (GameEnvironment.SlotState.IsFreespins)
            {
                UpdateFsSessionsIndicator(response);
            }
        }

        protected virtual void HideIndicator()
        {
            HideFsSessionIndicator();
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            base.OnDispose();
        }
        
        protected virtual void EndOfFreeSpinsOnEntered()
        {
            HideIndicator();
        }

        protected virtual void FreeSpinRecoveryOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            UpdateIndicator(current);
        }

        protected virtual void BeginMakeRequestOnParamedEntering(SpinResponseEx current, SpinResponseEx previous)
        {
            UpdateIndicator(current);
        }

        protected virtual void FreeSpinOnParamedEntered(SpinResponseEx current,
            SpinResponseEx previous)
        {
            UpdateIndicator(current, previous);
        }

        protected virtual void  BeginFreeSpinsOnParamedExited(SpinResponseEx current,
            SpinResponseEx previous)
        {
            UpdateIndicator(current);
        }
        
        private void OnBonusGameFreeSpinsGiven(object data)
        {
            ShowFsSessionIndicator();
            UpdateFsSessionIndicatorText();
        }

        private int VerifyIfMultiplierMinimumValueValid()
        {
            // Clamps the shown number to at least one, so the text never reads zero or a negative
            // value.
            return _fsRetriggerDisplayValue >= FsRetriggerTxtMinValue ? _fsRetriggerDisplayValue : FsRetriggerTxtMinValue;
        }

        private void UpdateFsSessionsIndicator(SpinResponseEx response)
        {
            // The first session is not counted, only the extra ones: 3 sessions store 2, while a
            // single session stores 0 and the badge stays hidden.
            _fsRetriggerDisplayValue = response.TotalFreeSpinSessions - 1;

            ShowFsSessionIndicator();
            UpdateFsSessionIndicatorText();
        }

        private void UpdateFsSessionIndicatorText()
        {
            if (_fsRetriggerVisible)
            {
                _fsRetriggerNode.FindById<AbstractNode>(FsRetriggerTxtId).ChangeText(VerifyIfMultiplierMinimumValueValid().ToString());
            }
        }

        private void ShowFsSessionIndicator()
        {
            // Both conditions are needed: a count below one never shows the badge, and a badge
            // that is already visible is not sent to its show state again.
            if (_fsRetriggerDisplayValue >= FsRetriggerTxtMinValue && !_fsRetriggerVisible)
            {
                _fsRetriggerNode.ToState("show");
                _fsRetriggerVisible = true;
            }
        }

        private void HideFsSessionIndicator()
        {
            if (_fsRetriggerVisible)
            {
                _fsRetriggerNode.ToState("hide");
                _fsRetriggerVisible = false;
                // Hiding also lowers the stored count by one, so a later bonus-given show works
                // from the reduced value. For example, a count of 2 becomes 1 after a hide.
                _fsRetriggerDisplayValue--;
            }
        }
    }
}
