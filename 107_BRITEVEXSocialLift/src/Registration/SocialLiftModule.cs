/*
 * Registers the SocialLift feature's types in an Autofac container and supplies the starter that
 * the module orchestrator uses to build the feature's root controller. Register only declares
 * registrations and resolves nothing. Most types are ExternallyOwned, so whoever resolves them
 * must dispose them; a few keep the container's default lifetime or are shared per lifetime scope.
 * SocialLiftModuleStarter is the only type here registered as IFeatureModuleStartable, and it is a
 * single instance.
 */
using System;
using System.Collections.Generic;

using Autofac;
using Monosyne.Threading;

using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;

using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

using BRITEVEX.SocialLift.Api.Models.Board;
using BRITEVEX.SocialLift.Api.Models.BigMegaWin;
using BRITEVEX.SocialLift.Api.Models.Dices;
using BRITEVEX.SocialLift.Api.Models.Emoji;
using BRITEVEX.SocialLift.Api.Models.Inactive;
using BRITEVEX.SocialLift.Api.Models.Join;
using BRITEVEX.SocialLift.Api.Models.MachineStates;
using BRITEVEX.SocialLift.Api.Models.OnFire;
using BRITEVEX.SocialLift.Api.Models.PositionOccupied;
using BRITEVEX.SocialLift.Api.Models.Profile;
using BRITEVEX.SocialLift.Api.Models.RoomProgress;
using BRITEVEX.SocialLift.Api.Models.Position;
using BRITEVEX.SocialLift.Character.Controller;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Character.Presenter;
using BRITEVEX.SocialLift.Character.Repository;
using BRITEVEX.SocialLift.Character.View;
using BRITEVEX.SocialLift.Character.View.Bubble;
using BRITEVEX.SocialLift.Character.View.Factory;
using BRITEVEX.SocialLift.Character.View.Sounds;
using BRITEVEX.SocialLift.CharacterSelection.Controller;
using BRITEVEX.SocialLift.CharacterSelection.View;
using BRITEVEX.SocialLift.CharacterSelection.View.Presenter;
using BRITEVEX.SocialLift.Command;
using BRITEVEX.SocialLift.Connection.Controller;
using BRITEVEX.SocialLift.Controller;
using BRITEVEX.SocialLift.Emoji;
using BRITEVEX.SocialLift.Emoji.Controller;
using BRITEVEX.SocialLift.Emoji.Model.ModelBuilder;
using BRITEVEX.SocialLift.Emoji.Presenter;
using BRITEVEX.SocialLift.Emoji.View;
using BRITEVEX.SocialLift.ExternalNotifier.Controller;
using BRITEVEX.SocialLift.InactiveState;
using BRITEVEX.SocialLift.InactiveState.Controller;
using BRITEVEX.SocialLift.InactiveState.Presenter;
using BRITEVEX.SocialLift.InactiveState.View;
using BRITEVEX.SocialLift.InformationScreen.Controller;
using BRITEVEX.SocialLift.InformationScreen.Presenter;
using BRITEVEX.SocialLift.InformationScreen.View;
using BRITEVEX.SocialLift.Launch;
using BRITEVEX.SocialLift.Loading.Controller;
using BRITEVEX.SocialLift.Loading.Presenter;
using BRITEVEX.SocialLift.Loading.View;
using BRITEVEX.SocialLift.Room.CellMap;
using BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel;
using BRITEVEX.SocialLift.Room.CellMap.Presenter;
using BRITEVEX.SocialLift.Room.CellMap.PathFinder;
using BRITEVEX.SocialLift.Room.CellMap.PathFinder.AAsterisk;
using BRITEVEX.SocialLift.Room.Controller;
using BRITEVEX.SocialLift.Room.Model.ModelBuilder;
using BRITEVEX.SocialLift.Room.Model.ModelProvider;
using BRITEVEX.SocialLift.Room.Progress.Controller;
using BRITEVEX.SocialLift.Room.Progress.Presenter;
using BRITEVEX.SocialLift.Room.Progress.View;
using BRITEVEX.SocialLift.Room.SlotMachine.Controller;
using BRITEVEX.SocialLift.Room.SlotMachine.View;
using BRITEVEX.SocialLift.Room.Tutorial.Controller;
using BRITEVEX.SocialLift.Room.Tutorial.Presenter;
using BRITEVEX.SocialLift.Room.Tutorial.Service;
using BRITEVEX.SocialLift.Room.View;
using BRITEVEX.SocialLift.Room.View.Presenter;
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.Registration
{
    public class SocialLiftModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One starter for the whole container, so resolving IFeatureModuleStartable always
            // yields the same instance; because As names only the interface, it can't be resolved
            // by its concrete type.
            builder.RegisterType<SocialLiftModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            // ExternallyOwned: Autofac creates a new instance on each resolve and never disposes
            // it, so the resolving code owns its disposal.
            builder.RegisterType<SocialLiftRootController>().ExternallyOwned();
            
            // The room controllers, popup, presenters and views follow the same rule: a fresh,
            // caller-owned instance on every resolve.
            builder.RegisterType<SocialLiftLaunchController>().ExternallyOwned();
            builder.RegisterType<SocialLiftRoomController>().ExternallyOwned();
            builder.RegisterType<SocialLiftRoomTutorialController>().ExternallyOwned();
            builder.RegisterType<SocialLiftRoomPopup>().ExternallyOwned();
            builder.RegisterType<SocialLiftRoomPresenter>().ExternallyOwned();
            builder.RegisterType<SocialLiftSlotsView>().ExternallyOwned();
            // A type registered with As is reachable only through that interface, for example
            // ISocialLiftRoomTutorialPresenter, and not through its concrete class.
            builder.RegisterType<SocialLiftRoomTutorialPresenter>().As<ISocialLiftRoomTutorialPresenter>().ExternallyOwned();
            builder.RegisterType<SocialLiftTutorialService>().As<ISocialLiftTutorialService>().ExternallyOwned();

            builder.RegisterType<SlotMachinesController>().ExternallyOwned();
            builder.RegisterType<SocialLiftMachinePresenter>().As<ISocialLiftMachinePresenter>().ExternallyOwned();
            
            // The services are also created per resolve and owned by the caller, so two consumers
            // resolving ISocialLiftService each get their own instance.
            builder.RegisterType<SocialLiftService>().As<ISocialLiftService>().ExternallyOwned();
            builder.RegisterType<SocialLiftRoomService>().As<ISocialLiftRoomService>().ExternallyOwned();
            builder.RegisterType<SocialLiftBonusGameService>().As<ISocialLiftBonusGameService>().ExternallyOwned();
            
            // No lifetime modifiers: a new instance on each resolve, which the owning lifetime
            // scope disposes if the type is disposable; builders without As are resolved by their
            // concrete type.
            builder.RegisterType<SocialLiftUserMovingModelBuilder>();
            builder.RegisterType<SocialLiftUserPositionOccupiedModelBuilder>().As<ISocialLiftUserPositionOccupiedModelBuilder>();
            builder.RegisterType<SocialLiftUserJoinModelBuilder>();
            builder.RegisterType<SocialLiftMachineStateModelBuilder>();
            builder.RegisterType<SocialLiftAvatarService>();
            // Resolvable only as IMachineStateDtoEnumConverter.
            builder.RegisterType<MachineStateDtoEnumConverter>().As<IMachineStateDtoEnumConverter>();
            builder.RegisterType<SocialLiftRoomProgressModelBuilder>();
            
            builder.RegisterType<RoomConfigModelBuilder>().As<IRoomConfigModelBuilder>();
            // Unlike the config builder registered just above, the provider is owned by the
            // caller.
            builder.RegisterType<RoomConfigModelProvider>().As<IRoomConfigModelProvider>().ExternallyOwned();
            builder.RegisterType<OpenOopsPopupCommand>();

            // The grid builder and the utilities are container-owned and resolved through their
            // interfaces.
            builder.RegisterType<IsometricGridBuilder>().As<IIsometricGridBuilder>();
            builder.RegisterType<IsometricUtils>().As<IIsometricUtils>();

            // The debug map presenter and text field are registered unconditionally, like any
            // other component.
            builder.RegisterType<CellMapPresenter>().As<ICellMapPresenter>().ExternallyOwned();
            builder.RegisterType<SocialLiftDebugMapPresenter>().ExternallyOwned();
            builder.RegisterType<DebugTextField>().ExternallyOwned();
            // Every IPathFinder dependency receives a new AAsterisk.
            builder.RegisterType<AAsterisk>().As<IPathFinder>();
            // One CellMapSettings per lifetime scope: components resolved in the same scope share
            // it, and that scope disposes it if it is disposable.
            builder.RegisterType<CellMapSettings>().InstancePerLifetimeScope();

            // The character controllers, presenters, state manager, repository, views, sounds,
            // bubble parts and converter are all owned by the caller; only CharacterViewFactory is
            // left to the container.
            builder.RegisterType<CharactersController>().ExternallyOwned();
            builder.RegisterType<CharacterBubbleController>().ExternallyOwned();
            builder.RegisterType<CharacterPresenter>().As<ICharacterPresenter>().ExternallyOwned();
            builder.RegisterType<CharacterStateManager>().As<ICharacterStateManager>().ExternallyOwned();
            builder.RegisterType<CharacterPresenterRepository>().As<ICharacterPresenterRepository>().ExternallyOwned();
            builder.RegisterType<CharacterView>().ExternallyOwned();
            builder.RegisterType<CharacterViewFactory>().As<ICharacterViewFactory>();
            builder.RegisterType<CharacterSoundPresenter>().ExternallyOwned();
            builder.RegisterType<CharacterSounds>().ExternallyOwned();
            builder.RegisterType<CharacterBubblePresenter>().ExternallyOwned();
            builder.RegisterType<CharacterBubbleView>().ExternallyOwned();
            builder.RegisterType<CharacterTypeConverter>().ExternallyOwned();
            
            // The loading presenter, controller and view are resolvable by concrete type and owned
            // by the caller.
            builder.RegisterType<SocialLiftLoadingPresenter>().ExternallyOwned();
            builder.RegisterType<SocialLiftLoadingController>().ExternallyOwned();
            builder.RegisterType<SocialLiftLoadingView>().ExternallyOwned();

            // Emoji builders, views, presenter and service are all owned by the caller; the
            // service is reachable only as ISocialLiftEmojiService.
            builder.RegisterType<SocialLiftEmojiConfigModelBuilder>().As<ISocialLiftEmojiConfigModelBuilder>().ExternallyOwned();
            builder.RegisterType<SocialLiftEmojiScrollBuilder>().ExternallyOwned();
            builder.RegisterType<SocialLiftEmojiController>().ExternallyOwned();
            builder.RegisterType<SocialLiftEmojiPanelView>().ExternallyOwned();
            builder.RegisterType<SocialLiftEmojiItemView>().ExternallyOwned();
            builder.RegisterType<SocialLiftEmojiPresenter>().ExternallyOwned();
            builder.RegisterType<SocialLiftEmojiService>().As<ISocialLiftEmojiService>().ExternallyOwned();
            builder.RegisterType<SocialLiftReceivedEmojiModelBuilder>().ExternallyOwned();

            // On-fire and board types follow one pattern: each service is reachable through its
            // interface, the model builders by concrete type, and all are owned by the caller.
            builder.RegisterType<SocialLiftOnFireService>().As<ISocialLiftOnFireService>().ExternallyOwned();
            builder.RegisterType<SocialLiftOnFireChangedModelBuilder>().ExternallyOwned();
            
            builder.RegisterType<SocialLiftBoardService>().As<ISocialLiftBoardService>().ExternallyOwned();
            builder.RegisterType<SocialLiftBoardModelBuilder>().ExternallyOwned();
            builder.RegisterType<SocialLiftDicesModelBuilder>().ExternallyOwned();

            // The notifier, inactive-state and character-selection types are per-resolve instances
            // owned by the caller.
            builder.RegisterType<SocialLiftExternalNotifierController>().ExternallyOwned();
            builder.RegisterType<SocialLiftInactiveStateController>().ExternallyOwned();
            builder.RegisterType<SocialLiftInactiveStatePopup>().ExternallyOwned();
            builder.RegisterType<SocialLiftInactiveStatePresenter>().ExternallyOwned();
            builder.RegisterType<SocialLiftInactiveStateService>().As<ISocialLiftInactiveStateService>().ExternallyOwned();
            builder.RegisterType<SocialLiftUserInactiveModelBuilder>().ExternallyOwned();
            builder.RegisterType<SocialLiftCharacterSelectionController>().ExternallyOwned();
            builder.RegisterType<SocialLiftCharacterSelectionPopup>().ExternallyOwned();
            builder.RegisterType<SocialLiftCharacterSelectionPresenter>().ExternallyOwned();
            builder.RegisterType<SocialLiftUserProfileModelBuilder>().ExternallyOwned();
            // Shared within a lifetime scope, so every component resolved in one scope sees the
            // same SocialLiftObservableViewContext.
            builder.RegisterType<SocialLiftObservableViewContext>().InstancePerLifetimeScope();
            
            // The information screen and big/mega-win types are also owned by the caller, with the
            // service reachable only through its interface.
            builder.RegisterType<SocialLiftInformationScreenController>().ExternallyOwned();
            builder.RegisterType<SocialLiftInformationScreenPopup>().ExternallyOwned();
            builder.RegisterType<SocialLiftInformationScreenPresenter>().ExternallyOwned();
            builder.RegisterType<SocialLiftBigMegaWinService>().As<ISocialLiftBigMegaWinService>().ExternallyOwned();
            builder.RegisterType<SocialLiftBigMegaWinOccurredModelBuilder>().ExternallyOwned();
            
            // One registration exposed under two interfaces. Because the lifetime is per resolve,
            // resolving IArenaComponent and ISlimArenaComponent separately yields two distinct
            // instances, and neither can be resolved as SocialLiftArenaComponent itself.
            builder.RegisterType<SocialLiftArenaComponent>().As<BRITEVEX.Contracts.Arena.IArenaComponent>().As<BRITEVEX.Contracts.Arena.ISlimArenaComponent>().ExternallyOwned();
            builder.RegisterType<SocialLiftConnectionController>().ExternallyOwned();

            // The progress controller and view are owned by the caller.
            builder.RegisterType<SocialRoomProgressController>().ExternallyOwned();
            builder.RegisterType<SocialRoomProgressView>().ExternallyOwned();
            // Unlike the other presenters here, this one is container-owned, so its lifetime scope
            // disposes it if it is disposable.
            builder.RegisterType<SocialRoomProgressPresenter>();
        }
    }
    
    /// <summary>
    /// Hooks the feature into the orchestrator by supplying its name, an empty feature list and the
    /// root controller; constructor arguments go straight to the base class.
    /// </summary>
    public class SocialLiftModuleStarter : FeatureModuleStarterBase
    {
        public SocialLiftModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// Declares no GameFeature entries and returns the shared empty array on each read.
        /// </summary>
        public override IEnumerable<GameFeature> Features => Core.Utils.Array<GameFeature>.Empty;
        
        /// <summary>
        /// The feature name string that the base class uses.
        /// </summary>
        protected override string FeatureName => "SocialLift";

        /// <summary>
        /// Builds SocialLiftRootController through the controller factory, bound to the view
        /// context it is given; that controller is registered ExternallyOwned above, so the
        /// container won't dispose it.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<SocialLiftRootController>().WithContext(viewContext).Build();
        }
    }
}
