/*
 * Builds the animation for the fly-icon feature under the single set name "Anim Set".
 * Initialization looks up the feature holder, the logo animation and an optional collect sound
 * inside the "wld_collect" node. For each feature event the animation attaches the flying-icons
 * resource to the holder and starts the "show" state on each fly node in parallel. It then waits
 * three quarters of the show duration and, if both nodes exist, plays the collect sound together
 * with the logo "win" state. Finally it waits for all fly nodes to return to "default" and removes
 * the resource from the holder.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.Sound;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game488.Slot.TeasingFeature
{
    internal class ChasingFirefliesTeasingActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// The resource is resolved through the view info each time an animation is built, not
        /// loaded here.
        /// </summary>
        private readonly string _flyingIconsResourcePath;

        private ContainerNode _featureHolder;
        private ControlNode _logoAnim;
        private SoundPlayerNode _collectSoundNode;

        /// <summary>
        /// Maps set names to builder functions; only one set is registered.
        /// </summary>
        protected override Dictionary< string, System.Func< IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction > > FillAnimationSets()
        {
            return new Dictionary< string, System.Func< IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction > >
            {
                { "Anim Set", AnimSetFunc }
            };
        }

        public ChasingFirefliesTeasingActionSource( string flyingIconsResourcePath )
        {
            _flyingIconsResourcePath = flyingIconsResourcePath;
        }

        protected override void OnInitialize( IFeatureInitializeContext featureInitializeContext )
        {
            _featureHolder = featureInitializeContext.RootScene.BfSearch< ContainerNode >( "holder_feature" );
            _logoAnim = featureInitializeContext.RootScene.BfSearch< ControlNode >( "logo_anim" );

            var wldCollect = featureInitializeContext.RootScene.BfSearch< ControlNode >( "wld_collect" );
            if ( wldCollect != null )
                _collectSoundNode = wldCollect.FindByType< SoundPlayerNode >().First();
        }

        private AbstractIntervalAction AnimSetFunc( IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext )
        {
            // The cast assumes the feature's current view dto is a FlyIconModelDto; any other type
            // throws an InvalidCastException.
            var flyIconModelDto = ( FlyIconModelDto ) featureBuilderViewInfo.CurrentFeatureViewDto;
            var flyIconsResource = featureBuilderViewInfo.GetResourceReferenceByPath( _flyingIconsResourcePath );

            var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();
            seriesActionBuilder.Add( new AddChildToHolderAction( _featureHolder, flyIconsResource.Instance ) );

            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            var waitAnimationsFinishedActionBuilder = ParallelActionBuilder.CreateActionBuilder();

            float showDurations = 0;
            foreach ( var reelLineIconInfo in flyIconModelDto.FlyIconInfos )
            {
                string flyIconName = string.Format( "fly_{0}{1}", reelLineIconInfo.ReelIndex, reelLineIconInfo.LineIndex );
                var flyingIcon = flyIconsResource.Instance.BfSearch< ControlNode >( flyIconName );
                // Each pass overwrites the value, so the delay uses the last icon's show duration;
                // with no fly icons it stays 0 and the delay is zero.
                showDurations = flyingIcon.FindStateDuration( "show" );
                parallelBuilder.Add( new ChangeStateAction( "show", () => flyingIcon.StateMachine ) );
                waitAnimationsFinishedActionBuilder.Add( new WaitActiveStateAction( "default", new StateMachineSource( () => flyingIcon.StateMachine ) ) );
            }

            seriesActionBuilder.AppendBuilder( parallelBuilder );
            // For example, a 2-second show gives a 1.5-second delay, so the collect step starts
            // before the show states have run to their end.
            seriesActionBuilder.Add( new DelayAction( showDurations * 3 / 4 ) );

            if ( _collectSoundNode != null && _logoAnim != null )
            {
                var collectSound = ParallelActionBuilder.CreateActionBuilder();
                collectSound.Add( new PlaySoundViaPlayerAction( () => _collectSoundNode ) );
                collectSound.Add( new ChangeStateAction( "win", () => _logoAnim.StateMachine ) );

                // The sound and the logo state change run together as one step of the series.
                seriesActionBuilder.Add( collectSound.Build() );
            }

            // Waiting for every fly node to reach "default" means the resource is detached only
            // after all their animations have returned.
            seriesActionBuilder.AppendBuilder( waitAnimationsFinishedActionBuilder );
            seriesActionBuilder.Add( new RemoveChildFromHolderAction( flyIconsResource.Instance ) );

            return seriesActionBuilder.Build();
        }
    }
}
