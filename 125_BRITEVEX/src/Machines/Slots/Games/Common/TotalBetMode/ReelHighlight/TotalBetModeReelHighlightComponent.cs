/*
 * Keeps a reel-highlight animation in step with the selected total bet mode. Initialisation
 * subscribes to the end of a total bet update, attaches the highlighter scene, finds the control
 * node whose state machine is driven and hooks the free-spin and bonus recovery exits.
 * _currentRange remembers the mode on screen, so a change hides the old mode before showing the
 * new one. State changes are queued on one animation channel and then played.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.TotalBetMode.ReelHighlight
{
    public class TotalBetModeReelHighlightComponent : SlotComponentBase
    {
        private const string ReelsHighlighterPath = @"slot/popups/totalBetMode/reelsHighlight/reelsHighlight.object";
        /// <summary>
        /// The patterns are formatted with a mode id, so mode 2 becomes "reel_2_show".
        /// </summary>
        private const string ReelShowPattern = "reel_{0}_show";
        private const string ReelHidePattern = "reel_{0}_hide";
        private const string ReelStaticPattern = "reel_{0}_static";
        private const string HolderFeatureId = "holder_feature";
        private const string AnimationChannelId = "total_bet_highlighter";

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IChannelControllable _animationPlayer;
        private readonly ITotalBetMode _totalBetModeComponent;
        private Monosyne.Scene.V3.ControlNode _totalBetModeSelector;
        private IDisposable _totalBetSelectorClosedSubscription;

        /// <summary>
        /// -1 means no highlight is shown yet.
        /// </summary>
        private int _currentRange = -1;

        public TotalBetModeReelHighlightComponent(IEventBusSubscriber eventBusSubscriber, AnimationPlayerComponent animationPlayerComponent, ITotalBetMode totalBetModeComponent)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _totalBetModeComponent = totalBetModeComponent;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Kept so OnDispose can end the subscription.
            _totalBetSelectorClosedSubscription = _eventBusSubscriber.SubscribeSimple("TotalBet", "TotalBetModeUpdateFinished",
                OnPopupClosed);

            // Attached under the holder node before the control node is searched for from the root
            // scene.
            var reelHighlighter = SceneFactory.CreateAndInitializeExt(ReelsHighlighterPath);

            ((Monosyne.Scene.V3.ContainerNode)GameEnvironment.RootScene.BfSearch(HolderFeatureId)).AddChild(reelHighlighter);

            _totalBetModeSelector = GameEnvironment.RootScene.BfSearch<Monosyne.Scene.V3.ControlNode>("totalBetModeHighlighter");

            // After recovery the highlight is set straight to its static state.
            GameEnvironment.GameStateMachine.FreeSpinRecovery.ParamedExited += OnRestoreFeature;
            GameEnvironment.GameStateMachine.BonusRecovery.ParamedExited += OnRestoreFeature;
        }

        protected override void OnDispose()
        {
            // Unsubscribes and unhooks in the reverse of OnInitialize.
            _totalBetSelectorClosedSubscription.Dispose();

            GameEnvironment.GameStateMachine.FreeSpinRecovery.ParamedExited -= OnRestoreFeature;
            GameEnvironment.GameStateMachine.BonusRecovery.ParamedExited -= OnRestoreFeature;
            base.OnDispose();
        }

        /// <summary>
        /// Nothing happens when no mode is set. Otherwise the static state is queued and played,
        /// and the mode is recorded so a later update to the same mode does not replay it.
        /// </summary>
        void OnRestoreFeature(SpinResponseEx baseGameResponse, SpinResponseEx spinResponseEx)
        {
            if (_totalBetModeComponent.TotalBetModeId == -1)
                return;

            _animationPlayer.AddInChannel(AnimationChannelId,
                new ChangeStateAction(string.Format(ReelStaticPattern, _totalBetModeComponent.TotalBetModeId), () => _totalBetModeSelector.StateMachine));

            _animationPlayer.PlayChannel(AnimationChannelId);
            _currentRange = _totalBetModeComponent.TotalBetModeId;
        }

        void OnPopupClosed()
        {
            // A missing mode or an unchanged mode needs no animation.
            if(_totalBetModeComponent.TotalBetModeId == -1 || _totalBetModeComponent.TotalBetModeId == _currentRange)
                return;

            // The old highlight is hidden first, in the same channel, so hide runs before show.
            // Going from mode 1 to mode 3 queues reel_1_hide and then reel_3_show.
            if (_currentRange != -1)
            {
                _animationPlayer.AddInChannel(AnimationChannelId,
                    new ChangeStateAction(string.Format(ReelHidePattern, _currentRange), () => _totalBetModeSelector.StateMachine));
            }

            _animationPlayer.AddInChannel(AnimationChannelId,
                new ChangeStateAction(string.Format(ReelShowPattern, _totalBetModeComponent.TotalBetModeId), () => _totalBetModeSelector.StateMachine));

            _currentRange = _totalBetModeComponent.TotalBetModeId;
            _animationPlayer.PlayChannel(AnimationChannelId);
        }
    }
}
