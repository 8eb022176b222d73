// Stand-in written from the program's callers: BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition.MaasApiTransitionExtensions is used here but not held by this program.

namespace BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition
{
    public static partial class MaasApiTransitionExtensions
    {
        /// <summary>
        /// An extension on the multi-engine state machine component, called as
        /// component.OnInitialize(); it takes nothing else and returns nothing.
        /// </summary>
        public static void OnInitialize(this global::BRITEVEX.MAAS.Machines.Components.MaasMultiEngineGameStateMachineWithFeatureManagerComponent self) { }
        /// <summary>
        /// Takes the engine's index, the reels as a list of int lists, the win lines typed dynamic
        /// (so any member use on them binds only at run time) and the spin response, and returns
        /// nothing.
        /// </summary>
        public static void PrepareViewReelForNextReel(this global::BRITEVEX.MAAS.Machines.Components.MaasMultiEngineGameStateMachineWithFeatureManagerComponent self, int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> drawViewReels, dynamic winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
        /// <summary>
        /// Takes the same parameters as PrepareViewReelForNextReel, so a caller holding them can
        /// call either.
        /// </summary>
        public static void PrepareViewReelsForStartSlot(this global::BRITEVEX.MAAS.Machines.Components.MaasMultiEngineGameStateMachineWithFeatureManagerComponent self, int engineIndex, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> drawViewReels, dynamic winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
    }
}
