/*
 * Shows collected icons flying from their reel cells to a pin target after a spin. On
 * initialization it picks the tracked icon id by passing the start-game collecting-item value
 * through the config map, and it builds the action builder. Each spin response is turned into
 * grouped icon positions. When any positions are present, a container node with one child per icon
 * is added to the reel scene, together with resource providers that resolve those ids. Run then
 * plays the animation on one channel, or it releases the nodes when the bet segment disables the
 * feature, no icon was collected, or free spins are running.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Threading;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Types;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
// using BRITEVEX.Machines.SlotState.Infrastructure.Components.Slots.Base; (a namespace the program does not hold; nothing of it is used here, and declaring it would hide the SlotState enum for the machines)
using Core.Controllers.Infra.Events;
using EventBus;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon
{
    internal class FlyIconFeatureComponent : SlotComponentBase, IFeature
    {
        public FeatureIdentifier Identifier { get; private set; }
        public FeatureStatus Status { get; private set; }

        protected FlyIconFeatureDataBuilder DataBuilder;
        protected FlyIconFeatureConfigDto ConfigDto;
        protected IFlyIconFeatureActionBuilder ActionBuilder;
        /// <summary>
        /// Replaced on every spin response and read by Run, so Run expects OnSpinResponse to have
        /// run for the current round.
        /// </summary>
        protected FlyIconFeatureDto Dto;

        private readonly IThreadEnvironment _gameThreadEnvironment;
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IReelEngine _reelEngine;
        private readonly IPositionOnReelsProvider _positionOnReelsProvider;

        /// <summary>
        /// _resource and _resourceProvider are created on each spin with collected icons and are
        /// released after the animation or when Run declines to play; _container is replaced on the
        /// next such spin.
        /// </summary>
        private IActionFactoryContainer _container;
        private AbstractNode _resource;
        private IResourceProvider _resourceProvider;
        private const string FlyIconsId = "flyIcons";
        private const string ResourceProviderId = "DefaultResourceProvider";

        /// <summary>
        /// Last segment state received for ConfigDto.ProgressiveBarSegmentationId; until such an
        /// event arrives it holds the enum's default value.
        /// </summary>
        private SegmentationTotalBetChangedState _featureState;

        public FlyIconFeatureComponent(AnimationPlayerComponent animationPlayerComponent, IEventBusPublisher eventBusPublisher, IReelEngine reelEngine, IPositionOnReelsProvider positionOnReelsProvider, IThreadEnvironment gameThreadEnvironment)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusPublisher = eventBusPublisher;
            _reelEngine = reelEngine;
            _positionOnReelsProvider = positionOnReelsProvider;
            _gameThreadEnvironment = gameThreadEnvironment;
            Identifier = new FeatureIdentifier("FlyIconFeature");
            Status = new FeatureStatus();
        }

        /// <summary>
        /// DataBuilder must already be set, and UpdateFlyIconDataBuilder sets it only when the
        /// start-game response carries a collecting-item value.
        /// </summary>
        public void OnSpinResponse(SpinResponseEx spinResponse)
        {           
            Dto = DataBuilder.Build(spinResponse);
            if (Dto.IsAvailable)
            {
                AddFlyIconResource();
                CreateResourceProvider();
            }
        }

        /// <summary>
        /// Must be called before initialization, because OnInitialize reads ConfigDto to build both
        /// the data builder and the action builder.
        /// </summary>
        public void SetConfigDto(FlyIconFeatureConfigDto configDto)
        {
            ConfigDto = configDto;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            UpdateFlyIconDataBuilder();
            ActionBuilder = CreateActionBuilder();            
        }
        
        /// <summary>
        /// Virtual so a derived component can supply another IFlyIconFeatureActionBuilder; the
        /// default one uses the pin center id as the fly target.
        /// </summary>
        protected virtual IFlyIconFeatureActionBuilder CreateActionBuilder()      
        {
            return new FlyIconFeatureActionBuilder(ConfigDto.FlyIconPinCenterId, ConfigDto.FlyIconDuration, ConfigDto.FlyItemIdPattern);
        }
        
        /// <summary>
        /// Nodes are created here, but adding them to the scene is marshalled to the game thread.
        /// Each node gets the same id that the action builder formats later, and its asset path is
        /// FlyIconPath formatted with the icon id.
        /// </summary>
        private void AddFlyIconResource()
        {
            _resource = new ContainerNode(Scenes.ReelScene.Game, 0);            
            _gameThreadEnvironment.MarshalAsync(() => Scenes.ReelScene.AddChild(_resource));
            
            foreach (var group in Dto.FlyIconInfoGroups)
            {
                for (int i = 0; i < group.Value.Length; i++)
                {
                    var itemId = string.Format(ConfigDto.FlyItemIdPattern, group.Key, i);

                    var node = SceneFactory.CreateAndInitialize<AbstractNode>(string.Format(ConfigDto.FlyIconPath, group.Key));
                    
                    node.Id = itemId;
                    // The lambda captures the node variable of this iteration, so each queued call
                    // adds its own node.
                    _gameThreadEnvironment.MarshalAsync(() => ((ContainerNode)_resource).AddChild(node));
                }
            }
        }
        
        private void CreateResourceProvider()
        {
            // Index 0 exists because this runs only when Dto.IsAvailable, and the data builder
            // passes that flag as having at least one group; the mapping is built for the first
            // group's icon id.
            var mapping = GetResourceMapping(Dto.FlyIconInfoGroups[0].Key);
            var resourceProviders = new List<IResourceProvider>
            {
                new ResourceProviderWithCache(new ResourceProvider("RootScene", GameEnvironment.RootScene, false)),
                new ResourceProviderWithCache(new ResourceProvider(FlyIconsId, _resource))
            };
            // The composite provider and the action factory container share the same two providers
            // and the same mapping, so ids resolve the same way in both; Run hands the container
            // to the action builder.
            _resourceProvider = new MappedCompositeResourceProvider(ResourceProviderId, resourceProviders, mapping);
            _container = new SlotActionFactoryContainerProvider(_eventBusPublisher, GameEnvironment.SlotEventDispatcher, _positionOnReelsProvider, _reelEngine).GetActionFactoryContainer(resourceProviders, mapping);                
        }

        /// <summary>
        /// Maps IconsAmount item ids to nodes under the flyIcons provider, and maps the progress
        /// bar and pin center ids to the root scene. With IconsAmount 3 and key 5 under the default
        /// pattern, item5_0, item5_1 and item5_2 map to flyIcons. All keys must differ, because
        /// Dictionary.Add throws on a repeated key.
        /// </summary>
        protected Dictionary<string, ObjectPath> GetResourceMapping(int key)
        {
            var mapping = new Dictionary<string, ObjectPath>();

            for (int i = 0; i < ConfigDto.IconsAmount; i++)
            {
                var itemId = string.Format(ConfigDto.FlyItemIdPattern, key, i);
                mapping.Add(itemId, new ObjectPath(FlyIconsId, itemId));
            }

            mapping.Add("progress_bar", new ObjectPath("RootScene", "progress_bar"));            
            mapping.Add(ConfigDto.FlyIconPinCenterId, new ObjectPath("RootScene", ConfigDto.FlyIconPinCenterId));
            return mapping;
        }

        /// <summary>
        /// Status becomes Ran first and goes back to Idle on each early exit, or in
        /// OnAnimationComplete once the channel finishes; each early exit also releases the nodes
        /// built for this spin.
        /// </summary>
        public void Run(string actionName = null)
        {
            Status.State = FeatureState.Ran;
            if (IsFeatureDisabledBySegmentation())
            {
                ReleaseFlyIconResource();
                Status.State = FeatureState.Idle;
                return;
            }

            if (!Dto.IsAvailable || GameEnvironment.SlotState.IsFreespins)
            {
                ReleaseFlyIconResource();
                Status.State = FeatureState.Idle;
                return;
            }

            const string channel = "FlyCoinFeature";
            
            // An earlier fly animation that is still playing or paused on the channel is stopped
            // before the new one is added.
            if (_animationPlayer.GetChannelState(channel).Status == ChannelStatus.Played || _animationPlayer.GetChannelState(channel).Status == ChannelStatus.Paused)
            {
                _animationPlayer.StopChannel(channel);
            }

            _animationPlayer.AddInChannel(channel, ActionBuilder.BuildFlyIconAction(Dto, _container));
            _animationPlayer.RegisterOnChannelFinished(channel, _ => OnAnimationComplete());
            _animationPlayer.PlayChannel(channel);
        }

        /// <summary>
        /// Removes and disposes the container node and disposes the provider. Clearing _resource
        /// keeps OnStart and OnStop away from the removed node.
        /// </summary>
        private void OnAnimationComplete()
        {
            ((ContainerNode)_resource.Parent).RemoveChild(_resource, ComponentRemoveMode.Dispose);
            _resourceProvider.Dispose();
            _resource = null;
            Status.State = FeatureState.Idle;
        }

        /// <summary>
        /// Tolerates null fields, so it works for the paths where nothing is played, whether or not
        /// OnSpinResponse created any nodes.
        /// </summary>
        private void ReleaseFlyIconResource()
        {
            if (_resource?.Parent != null)
            {
                ((ContainerNode)_resource.Parent).RemoveChild(_resource, ComponentRemoveMode.Dispose);
            }
            _resourceProvider.DisposeIfNotNull();
            _resourceProvider = null;
            _resource = null;
        }

        public void TrySkip()
        {
        }

        /// <summary>
        /// Only the first collecting-item value is used; it is mapped through CollectingItemsMap to
        /// the icon id the builder filters on. A value missing from the map throws
        /// KeyNotFoundException, and when there is no value at all the current DataBuilder is kept.
        /// </summary>
        protected virtual void UpdateFlyIconDataBuilder()
        {
            var collectingItemsValues = StartGameResponse.ConfigTriggers.GetCollectingItemValue().ToList();
            if (collectingItemsValues.Count > 0)
            {
                var collectingItemValue = collectingItemsValues[0];
                DataBuilder = new FlyIconFeatureDataBuilder(ConfigDto.CollectingItemsMap[collectingItemValue]);
            }
        }
        
        /// <summary>
        /// A ProgressReseted event rebuilds the data builder so the tracked icon follows the new
        /// collecting item. A segmentation event for the configured id updates the state that Run
        /// checks. Every event is still passed to the base handler.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "ProgressReseted"))
            {
                UpdateFlyIconDataBuilder();
            }
            
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(e, ConfigDto.ProgressiveBarSegmentationId, out var state))
            {
                _featureState = state;
            }
            return base.HandleEvent(e);
        }
        
        /// <summary>
        /// The node follows the component lifecycle and is initialized or deinitialized only when
        /// its state differs, so a stop followed by a start leaves it in step.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (_resource != null && !_resource.IsInitialized)
            {
                _resource.Initialize();
            }
        }

        protected override void OnStop()
        {
            if (_resource != null && _resource.IsInitialized)
            {
                _resource.Deinitialize();
            }            
            base.OnStop();
        }

        /// <summary>
        /// Releases the node and provider in the same way as ReleaseFlyIconResource, but leaves the
        /// fields set.
        /// </summary>
        protected override void OnDispose()
        {
            if (_resource?.Parent != null)
            {
                ((ContainerNode)_resource.Parent).RemoveChild(_resource, ComponentRemoveMode.Dispose);
            }
            _resourceProvider.DisposeIfNotNull();
            base.OnDispose();
        }

        /// <summary>
        /// EmptySegment, BelowSegment and None all count as disabled; any other state lets Run go
        /// on to its availability check.
        /// </summary>
        private bool IsFeatureDisabledBySegmentation()
        {
            return _featureState == SegmentationTotalBetChangedState.EmptySegment || _featureState == SegmentationTotalBetChangedState.BelowSegment || _featureState == SegmentationTotalBetChangedState.None;
        }
    }
}
