/*
 * Plays the "Random Feature" animations around each spin whenever the feature data marks that
 * feature available. When a spin request is made, the "Start Set" animation is queued and played
 * on its own animation channel and the bottom panel is disabled. When the reels stop, the "End
 * Set" animation is played on the same channel. The bottom panel is re-enabled then only if no
 * "MultiJackpot" feature is also available. Both handlers are attached in OnStart and detached in
 * OnStop, so nothing plays while the component is stopped.
 */
using Core.Controllers.Infra.Messages;
using Monosyne.Ext;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game390.Slot.RandomFeature {
    internal class HimalayaRandomFeatureComponent : DataDrivenAnimationComponentBase {
        private readonly IChannelControllable _animationPlayer;

        /// <summary>
        /// Both the start and end animations go into this one channel, so they are queued and
        /// played in the same place.
        /// </summary>
        private const string ChannelId = "RandomFeatureChannelId";

        public HimalayaRandomFeatureComponent( MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayer )
            : base( machinesEventAggregator, reelsAnimationBuilderComponent, (ArtEngineComponent)null ) {
            // Only the channel-controllable player is kept; the component wrapper itself is not
            // stored.
            _animationPlayer = animationPlayer.AnimationPlayer;
        }

        protected override void OnStart() {
            base.OnStart();

            StateMachine.MakeRequest.ParamedEntered += CheckFeature;
            StateMachine.Stop.Entering += OnSlotsStoped;
        }

        protected override void OnStop() {
            StateMachine.MakeRequest.ParamedEntered -= CheckFeature;
            StateMachine.Stop.Entering -= OnSlotsStoped;
            base.OnStop();
        }

        /// <summary>
        /// The current and previous spin responses are not used; the decision rests only on the
        /// feature data.
        /// </summary>
        private void CheckFeature( SpinResponseEx current, SpinResponseEx previous ) {
            if( FeaturesEventDto.IsFeatureAvailable( "Random Feature" ) ) {
                _animationPlayer.AddInChannel( ChannelId,
                    FeaturesEventDto.GetAnimationById( "Random Feature", "Start Set" ) );
                _animationPlayer.PlayChannel( ChannelId );
                // Disabling the panel is started here so the player cannot use it while the
                // feature plays.
                GameEnvironment.RootScene.StartAction( GetDisableBottomPanelAction() );
            }
        }

        private void OnSlotsStoped() {
            if( FeaturesEventDto.IsFeatureAvailable( "Random Feature" ) ) {
                _animationPlayer.AddInChannel( ChannelId,
                    FeaturesEventDto.GetAnimationById( "Random Feature", "End Set" ) );
                _animationPlayer.PlayChannel( ChannelId );

                // When a MultiJackpot is also available, the panel is left disabled by this
                // handler.
                if( !FeaturesEventDto.IsFeatureAvailable( "MultiJackpot" ) ) {
                    GameEnvironment.RootScene.StartAction( GetEnableBottomPanelAction() );
                }
            }
        }
    }
}
