/*
 * Builds the wheel mini-game container and registers the loader for its assets. The constructor
 * stores the event publisher and right away adds a load handler, keyed by ResourceHandlerId, to
 * the shared resource container, so the handler is registered before any container is requested.
 * GetMiniGameContainer puts the scene path, the parsed id mapping, the data builder, the action
 * builder and a one-click input processor into a MiniGameSet. It wraps the set in a container and
 * then attaches an action factory provider carrying the publisher and the wheel rotation
 * factories. The virtual asset tag, path and mapping methods let a subclass point the same
 * assembly at other resources.
 */
using System.Collections.Generic;
using EventBus;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.MiniGameContainers.Common;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Builders;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Model;
using OneClickMiniGame.ResourceHandlers;
using OneClickMiniGame.ResourceHandlers.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame
{
    public class EvroTecWheelConfiguration : IOneClickMiniGameConfiguration
    {
        /// <summary>
        /// Protected so that subclasses overriding GetMiniGameContainer can hand the same publisher
        /// to their own factory provider.
        /// </summary>
        protected readonly IEventBusPublisher EventBusPublisher;

        /// <summary>
        /// The same id names the load handler built in CreateResourceHandler, which ties this
        /// configuration to its registered loader.
        /// </summary>
        public string ResourceHandlerId => "the_69fun_wheel_minigame";

        public ChooseMode ChooseMode => ChooseMode.Random;

        public EvroTecWheelConfiguration(IEventBusPublisher eventBusPublisher,
            IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer, IRemoteAssetsHandler remoteAssetsHandler)
        {
            EventBusPublisher = eventBusPublisher;
            // CreateResourceHandler calls the virtual GetMiniGameAssetTag during construction, so
            // an override runs before a derived class's constructor body and must not depend on
            // that class's fields.
            oneClickMiniGameResourceContainer.AddResourceHandler(CreateResourceHandler(remoteAssetsHandler));
        }

        public virtual IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> GetMiniGameContainer()
        {
            // The input processor gets patterns that are formatted with an item index to find the
            // clickable and interaction objects, plus the id "main" for the parent object.
            MiniGameSet<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, EvroTecWheelStartModel,
                EvroTecWheelClickModel> miniGameSet =
                    new MiniGameSet<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, EvroTecWheelStartModel,
                        EvroTecWheelClickModel>(0,
                        new[] { GetMiniGameResourcePath() },
                        ResourceMappingUtils.ParseDictionary(GetResourceIdMapping()),
                        new EvroTecWheelDataBuilder(157),
                        new EvroTecWheelActionBuilder(),
                        new MiniGameOneClickInputProcessor<EvroTecWheelStartModel,
                            EvroTecWheelClickModel>("item_{0}", "main",
                            "interact_item_{0}"));
            MiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, EvroTecWheelStartModel,
                EvroTecWheelClickModel> miniGameContainer =
                    new MiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, EvroTecWheelStartModel,
                        EvroTecWheelClickModel>(miniGameSet, null);

            // The provider receives the rotation factory dictionary, so action builders can reach
            // the "wheel_fun" spin animation through the action factory container.
            OneClickMiniGameActionFactoryContainerProvider factoryContainerProvider =
                new OneClickMiniGameActionFactoryContainerProvider(EventBusPublisher, SectorWheelRotationAnimationProvider());
            // The provider is attached after construction and before the container is returned, so
            // callers never receive a container without factories.
            miniGameContainer.SetActionFactoryContainerProvider(factoryContainerProvider);
            return miniGameContainer;
        }

        /// <summary>
        /// Builds a new dictionary on every call, keyed by the wheel object id, so each container
        /// gets its own factory instance.
        /// </summary>
        protected static Dictionary<string, ISectorWheelRotationAnimationFactory>
            SectorWheelRotationAnimationProvider() =>
            new Dictionary<string, ISectorWheelRotationAnimationFactory>
            {
                {
                    "wheel_fun",
                    new SectorWheelRotationAnimationFactory("wheel_fun",
                        7, true,
                        4000f,
                        2000f,
                        0.36f,
                        3f,
                        2f,
                        10f, false, 0f, 0.8f, true, "")
                }
            };

        /// <summary>
        /// The handler pairs this configuration's id with the asset tag, and puts the loaded
        /// content under the "holder_wheelGame" holder.
        /// </summary>
        private IOneClickMiniGameResourceHandler CreateResourceHandler(IRemoteAssetsHandler remoteAssetsHandler)
        {
            return new OneClickMiniGameLoadResourceHandler(ResourceHandlerId, GetMiniGameAssetTag(),
                "holder_wheelGame", remoteAssetsHandler);
        }

        /// <summary>
        /// Overridable tag for the remote asset bundle that the load handler fetches.
        /// </summary>
        protected virtual string GetMiniGameAssetTag() => "evrotec_wheel_minigame";
        
        /// <summary>
        /// Overridable scene path that is passed to the MiniGameSet as its only resource.
        /// </summary>
        protected virtual string GetMiniGameResourcePath() => "WheelGameModule/FunPointsWheel/game/scene@.object";
        
        /// <summary>
        /// Overridable mapping from logical ids to scene objects, which ResourceMappingUtils parses
        /// when the set is built.
        /// </summary>
        protected virtual Dictionary<string, ObjectPath> GetResourceIdMapping() => EvroTecWheelMiniGameConstants.ResourceIdMapping;
    }
}
