// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Engines.Empire.ReelConfig.GameStateMachineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Engines.Empire.ReelConfig
{
    public partial class GameStateMachineComponent
    {
        public GameStateMachineComponent() { }
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> DoRequest() => default;
        public GameStateMachineComponent(global::BRITEVEX.Machines.Slots.Engines.Empire.ReelConfig.ServiceComponentsHolder serviceComponentsHolder, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent featureManagerComponent) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
    }
}
