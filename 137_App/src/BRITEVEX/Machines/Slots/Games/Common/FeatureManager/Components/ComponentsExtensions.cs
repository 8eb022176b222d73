// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.ComponentsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components
{
    public static partial class ComponentsExtensions
    {
        /// <summary>
        /// These are extension methods, so callers write them as members of the component; this one
        /// has an empty body and leaves the component as it is.
        /// </summary>
        public static void DoSpin(this global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent self) { }
        /// <summary>
        /// Returns the default of IFramePulse, which is null, for any container node, so a caller
        /// passing the result on passes null.
        /// </summary>
        public static global::Monosyne.IFramePulse GetFramePulse(this global::Monosyne.Scene.V3.ContainerNode self) => default;
        /// <summary>
        /// Empty body: starting the component through this call changes no state.
        /// </summary>
        public static void OnStart(this global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent self) { }
        /// <summary>
        /// Empty body: stopping the component through this call changes no state.
        /// </summary>
        public static void OnStop(this global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent self) { }
    }
}
