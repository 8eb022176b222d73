// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MiniGameComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MiniGameComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public MiniGameComponent() { }
        public virtual void AddBonus(dynamic arg0) { }
        public virtual void AddSectorWheelConfiguration(global::System.Collections.Generic.Dictionary<string, global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.ISectorWheelRotationAnimationFactory> sectorWheelRotationAnimationProvider) { }
        public MiniGameComponent(global::BRITEVEX.Machines.Networking.API.IGameApi gameApi, global::BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayerComponent, global::EventBus.IEventBusPublisher eventBusPublisher, global::SF.Common.Utils.IExecutionStrategies executionStrategies, global::BRITEVEX.Machines.MachinesExecutionStrategies machinesExecutionStrategies, global::BRITEVEX.Machines.MachinesEventAggregator eventAggregator, global::BRITEVEX.Machines.Resources.MachinesResourceFactory resourceFactory, global::ContentSystem.Scenes.IMultiPathResolver multiPathResolver, global::BRITEVEX.AnimationBuilder.Contracts.IReelEngine reelEngine, global::BRITEVEX.AnimationBuilder.Contracts.IPositionOnReelsProvider positionOnReelsProvider, global::BRITEVEX.AutofacExtensions.Factories.IControllerFactory controllerContext) { }
        public virtual bool NeedCorrectContainerPosition { get; set; }
        public virtual bool NeedUseShadowBehavior { get; set; }
    }
}
