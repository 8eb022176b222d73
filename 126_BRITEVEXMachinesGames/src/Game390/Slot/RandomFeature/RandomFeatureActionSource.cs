/*
 * Supplies the "Start Set" and "End Set" action sequences for the Random Feature, keyed by name in
 * FillAnimationSets. OnInitialize looks up the scene nodes and sound, and attaches a shared
 * reference-anticipator render object to the anticipators holder; it must run before either set is
 * built. The start set shows the jackpot popup, waits, then shows an anticipator and background
 * icon for each reel holding a feature item, and clears the anticipators at the end. The end set
 * resets those icons, waits for the popup shadow to finish hiding and disposes the popup resource.
 * _referenceObj.Anticipators is filled while the start set is built and emptied only when that
 * sequence reaches its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;

namespace BRITEVEX.Machines.Games.Game390.Slot.RandomFeature {
    internal class RandomFeatureActionSource : FeatureActionSourceBase {
        private ContainerNode _featureHolder;
        private ContainerNode _anticipationHolder;
        private ControlNode[] _bgIcon;
        private SoundNode _sounds;
        private ReferenceAnticipatorsRenderObject _referenceObj;

        /// <summary>
        /// Pause after the popup appears before the anticipators are added.
        /// </summary>
        private const int SpinDelay = 2000;
        /// <summary>
        /// Pause after the anticipators, their sound and the show state start, before the
        /// background icons are switched.
        /// </summary>
        private const int AnticipatorDelay = 800;

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            FillAnimationSets() {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> {
                { "Start Set", StartSetFunc },
                { "End Set", EndSetFunc }
            };
        }

        protected override void OnInitialize( IFeatureInitializeContext featureInitializeContext ) {
            //Get environment link
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>( "holder_feature" );
            _anticipationHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>( "anticipators_holder" );
            // Icons are collected from "bg_icon_0" upward and indexed by reel number, so _bgIcon
            // must have an entry for every reel 0–4 that can hold a feature item.
            _bgIcon = featureInitializeContext.RootScene.GetAllChildByPattern<ControlNode>( "bg_icon_{0}", 0 ).ToArray();
            var soundObj = featureInitializeContext.SoundScene.BfSearch<ContainerNode>( "random_feature" );

            _referenceObj = new ReferenceAnticipatorsRenderObject( _anticipationHolder.Game );

            ( (ContainerNode)_referenceObj.Parent )?.RemoveChild( _referenceObj );
            _anticipationHolder.AddChild( _referenceObj );

            // First() throws if the "random_feature" sound container has no SoundNode.
            _sounds = soundObj.FindByType<SoundNode>().First();
        }

        private AbstractIntervalAction StartSetFunc( IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext ) {
            // The cast throws if the current feature view data is not FastCash data.
            var fastCashDto = (FastCashFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            ResourceReference randomResource =
                featureBuilderViewInfo.GetResourceReferenceByPath( "slot/popups/jackPotfeature/scene.object" );

            ResourceReference anticipatorResource =
                featureBuilderViewInfo.GetResourceReferenceByPath( "slot/popups/randomFeature/scene.object" );

            IActionBuilder seriesActionsBulder = SeriesActionBuilder.CreateActionBuilder();

            seriesActionsBulder.Add( new AddChildToHolderAction( _featureHolder, randomResource.Instance, true ) );
            seriesActionsBulder.Add(
                new ChangeStateAction( "show", () => ( (ControlNode)randomResource.Instance ).StateMachine, false ) );
            seriesActionsBulder.Add( new DelayAction( SpinDelay ) );

            // This runs while the sequence is being built, not when it plays, so the anticipators
            // are already in _referenceObj before any of the actions below run.
            var anticipator = GetCreatedReferenceAnticipator( actionFeatureContext, anticipatorResource.Instance,
                fastCashDto, out var parallelActions );

            seriesActionsBulder.Add(
                new AddChildToHolderAction( _anticipationHolder, _referenceObj, true ) );
            seriesActionsBulder.Add(
                new ChangeStateAction( "show", () => ( (ControlNode)anticipator ).StateMachine, false ) );
            seriesActionsBulder.Add(
                new PlaySoundOnceAction( () => _sounds, false, false ) );
            seriesActionsBulder.Add( new DelayAction( AnticipatorDelay ) );
            // The background icons for the marked reels all switch to "show" together.
            seriesActionsBulder.Add( parallelActions.Build() );

            // Clearing is wrapped in an action so it happens when the sequence reaches this point,
            // leaving the list empty for the next build.
            seriesActionsBulder.Add( new FuncIntervalAction( () => _referenceObj.Anticipators.Clear(), true ) );
            seriesActionsBulder.Add( new RemoveChildFromHolderAction( _referenceObj, true ) );

            return seriesActionsBulder.Build();
        }

        private AbstractNode GetCreatedReferenceAnticipator( IActionFeatureContext actionFeatureContext,
            AbstractNode anticipatorResource, FastCashFeatureModelDto dto,
            out IActionBuilder parallelActions ) {
            var anticipators = new List<ReferenceAnticipator>();

            // Reel positions are always taken from reels engine 0.
            PositionOnReelsEngineDto positionOnReelsEngineDto = actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto( 0 );

            // The anticipator is the first child of the random feature scene object.
            AbstractNode anticipator = anticipatorResource.GetFirstChild<AbstractNode>();

            parallelActions = ParallelActionBuilder.CreateActionBuilder();

            // Only reels 0–4 are checked. For example, items on reels 1 and 3 give two
            // anticipators and show background icons 1 and 3.
            for( int reel = 0; reel < 5; ++reel ) {
                if( dto.FastCashFeatureItemInfos.Any( x => x.IconLocation.ReelIndex == reel ) ) {
                    // The row 0 position on the reel is turned from world space into the holder's
                    // local space, where the anticipator is drawn.
                    var worldPosition = positionOnReelsEngineDto.GetWorldPositionOnReels( reel, 0 );

                    var referenceAnticipator = new ReferenceAnticipator {
                        Anticipator = anticipator,
                        Position = _anticipationHolder.TransformModel.InvertTransformVector( ref worldPosition ),
                        Reel = reel,
                        AnticipatorId = 0
                    };

                    anticipators.Add( referenceAnticipator );

                    // A C# for loop shares one variable across iterations, so without this copy
                    // every lambda would read the final value 5 and index past the icons.
                    int iconIndex = reel;
                    parallelActions.Add( new ChangeStateAction( "show", () => _bgIcon[iconIndex].StateMachine, false ) );
                }
            }

            _referenceObj.Anticipators.AddRange( anticipators );

            return anticipator;
        }

        private AbstractIntervalAction EndSetFunc( IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext ) {
            ResourceReference randomResource =
                featureBuilderViewInfo.GetResourceReferenceByPath( "slot/popups/jackPotfeature/scene.object" );

            IActionBuilder seriesActions = SeriesActionBuilder.CreateActionBuilder();

            IActionBuilder parallelActions = ParallelActionBuilder.CreateActionBuilder();

            var fastCashDto =
                (FastCashFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            // The same reel test as the start set picks which icons go back to "default".
            for( int reel = 0; reel < 5; ++reel ) {
                if( fastCashDto.FastCashFeatureItemInfos.Any( x => x.IconLocation.ReelIndex == reel ) ) {
                    int iconIndex = reel;
                    parallelActions.Add( new ChangeStateAction( "default", () => _bgIcon[iconIndex].StateMachine, false ) );
                }
            }

            seriesActions.Add( parallelActions.Build() );

            // The wait is only added when the popup instance exists; the shadow node is looked up
            // now, at build time.
            if( randomResource.Instance != null ) {
                ControlNode shadow = randomResource.Instance.BfSearch<ControlNode>( "shadow" );

                seriesActions.Add( new WaitStateAction( "hide", new StateMachineSource( () => shadow.StateMachine ) ) );
            }

            // The popup resource is disposed whether or not the shadow wait was added.
            seriesActions.Add( new DisposeResourceAction( randomResource ) );

            return seriesActions.Build();
        }
    }
}
