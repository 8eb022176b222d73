/*
 * Starts the external bonus game with a transition. The "show" animation on the feature holder
 * plays first, then win-line icons are replaced on the first configured game field's reels, and
 * then the base bonus start runs. After the bonus finishes, "hide" plays. Both animations go
 * through the "ShowHideBonusGame" channel, are awaited to completion and are cancelled by
 * DisposeToken; SetConfig must be called before a bonus starts.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.BonusGame
{
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Scene.V3;
    using SF.Common.Utils;
    using BRITEVEX.AnimationActions.StateMachine;
    using BRITEVEX.AnimationPlayer;
    using BRITEVEX.AnimationPlayer.Contracts;
    using BRITEVEX.AnimationPlayer.Enums;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.Slots.Components.BonusGame;
    using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
    using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
    using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
    using BRITEVEX.MAAS.Machines.Components;
    using BRITEVEX.MAAS.Machines.Games.Game531.Slot.Icons;
    using Monosyne.Actions;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Components.Scatters.Types;
    using BRITEVEX.Machines.Slots.Games.Common.Components.Data;

    public class SuperBucksBonusGameSwitch : MaasStartExternalBonusGameComponent
    {
        /// <summary>
        /// Reel engine whose engines are indexed by the configured game field in RemoveWinLines.
        /// </summary>
        private readonly DefaultMultiEngineReelEngineComponent _reelEngineComponent;
        private readonly Game Game;

        /// <summary>
        /// The show and hide animations share this channel, so each one waits on the same channel
        /// in the animation player.
        /// </summary>
        private const string ChannelId = "ShowHideBonusGame";
        /// <summary>
        /// Name of the scene node whose state machine plays the "show" and "hide" states.
        /// </summary>
        private const string Holder = "feature_holder_states";

        private IChannelControllable _animationPlayer;
        private ControlNode _container;
        private ISlotsComponents531Configuration _configuration;

        public SuperBucksBonusGameSwitch(IExecutionStrategies executionStrategies
            , MachinesEventAggregator eventAggregator
            , AnimationPlayerComponent animationPlayerHolder
            , BonusGameStorageComponent bonusGameStorageComponent
            , IManageableFeatureProvider manageableFeatureProvider
            , MaasProxy maasProxy
            , DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent
            , Game game) :
            base(executionStrategies, eventAggregator, animationPlayerHolder, bonusGameStorageComponent
                , manageableFeatureProvider, maasProxy)
        {
            _reelEngineComponent = multiEngineReelEngineComponent;
            _animationPlayer = animationPlayerHolder.AnimationPlayer;
            Game = game;
        }

        /// <summary>
        /// Supplies the icon IDs and game fields used by RemoveWinLines; it must run before
        /// StartBonus.
        /// </summary>
        public void SetConfig(ISlotsComponents531Configuration configuration)
        {
            _configuration = configuration;        
        }

        protected override void OnInitialize()
        {
            // The container is found before base initialisation, so the node exists by the time
            // any bonus flow uses it.
            _container = GameEnvironment.RootScene.BfSearch<ControlNode>(Holder);
            base.OnInitialize();
        }

        protected override async Task StartBonus()
        {
            await PlaySwitch();

            // The component may have been disposed while the transition was awaited; in that case,
            // no icons are replaced and the bonus is not started.
            if (!IsControllerAlive)
            {
                return;
            }

            // Runs after the show animation and before the base start, so the current response's
            // view reels are changed before the bonus begins.
            RemoveWinLines();

            await base.StartBonus();
        }

        protected override async Task OnBonusGameFinished()
        {
            // "Hide" plays only once the base finishing work has completed and the controller is
            // still alive.
            await base.OnBonusGameFinished();

            if (!IsControllerAlive)
            {
                return;
            }

            await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, new WaitStateAction("hide", new StateMachineSource(() => _container.StateMachine))
                , DisposeToken);
        }

        private async Task PlaySwitch()
        {
            await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId,
                new WaitStateAction("show", new StateMachineSource(() => _container.StateMachine)), DisposeToken);
        }

        private void RemoveWinLines()
        {
            // The first configured game field is used as the index of the reel engine whose icons
            // are replaced.
            var reelIndex = _configuration.GameFields[0];

            var iconReplacer = new SuperBucksIconReplacer(_configuration.IconsIds, reelIndex);

            // The context works on the current response's view reels, with the reel engine
            // component and an index of 0.
            var context = new IconReplaceContext(CurrentResponse.ViewReels, CurrentResponse, _reelEngineComponent, 0);

            iconReplacer.TryReplaceIcons(context);

            // Applies the view reels to the icon entities of the reel engine at the same index, so
            // the displayed icons follow the replaced IDs.
            new ReplaceIconsEntitiesOnViewReelsCommand(_reelEngineComponent.ReelEngines[reelIndex], CurrentResponse.ViewReels).Execute();
        }
    }
}
