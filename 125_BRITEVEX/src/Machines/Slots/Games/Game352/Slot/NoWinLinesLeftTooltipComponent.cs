/*
 * Keeps the scene's "leftLabel" button and "leftTooltip" progress bar, wrapped in a popup button
 * bundle, enabled only while the slot is idle and autospins are off. A HoldAction switches the
 * bundle between DisableButtons and EnableButtons. Entering idle or stopping autospins releases
 * the hold, and leaving idle or starting autospins takes it again. Disposal removes the same four
 * handlers and then disposes the bundle.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    using JetBrains.Annotations;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common;
    using SF.Common.View;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.NoWinLinesSlot.Components;

    public class NoWinLinesLeftTooltipComponent : SlotComponentBase
    {
        public const string LeftLabel = "leftLabel";
        public const string LeftTooltip = "leftTooltip";

        private readonly Game _game;

        private NoWinLinesTooltipComponent.NoWinLinesPopupButtonBundle _leftButton;

        private HoldAction _enableAction;

        public NoWinLinesLeftTooltipComponent(Game game)
        {
            _game = game;
        }

        protected override void OnInitialize()
        {
            // Both lookups use "as", so a node that is missing or of another type reaches the
            // bundle as null rather than throwing here.
            _leftButton = new NoWinLinesTooltipComponent.NoWinLinesPopupButtonBundle(_game,
                                                                               GameEnvironment.RootScene.BfSearch(LeftLabel) as ButtonNode,
                                                                               GameEnvironment.RootScene.BfSearch(LeftTooltip) as ProgressBarNode,
                                                                               GameEnvironment.RootScene.GetFramePulse());

            _enableAction = new HoldAction(DisableButtons, EnableButtons, false);
            // The hold is taken right after construction and before any subscription, so the
            // bundle starts held until the state machine first enters idle.
            _enableAction.Hold();

            // Idle and autospin events share one HoldAction, so each event pair must stay matched
            // with the pair of handlers it has here.
            StateMachine.Idle.Entering += _enableAction.Release;
            StateMachine.Idle.Exited += _enableAction.Hold;
            GameEnvironment.SlotState.StartAutospins += _enableAction.Hold;
            GameEnvironment.SlotState.StopAutospins += _enableAction.Release;
        }

        private void EnableButtons()
        {
            _leftButton.Enable();
        }

        private void DisableButtons()
        {
            _leftButton.Disable();
        }

        protected override void OnDispose()
        {
            // These must mirror the four subscriptions in OnInitialize exactly, or the state
            // machine and slot state keep calling into a disposed component.
            StateMachine.Idle.Entering -= _enableAction.Release;
            StateMachine.Idle.Exited -= _enableAction.Hold;
            GameEnvironment.SlotState.StartAutospins -= _enableAction.Hold;
            GameEnvironment.SlotState.StopAutospins -= _enableAction.Release;

            // The bundle is disposed only if OnInitialize created it.
            if (_leftButton != null)
            {
                _leftButton.DisposeIfNotNull();
            }
        }
    }
}
