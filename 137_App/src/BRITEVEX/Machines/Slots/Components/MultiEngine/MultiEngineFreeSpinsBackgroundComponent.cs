// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineFreeSpinsBackgroundComponent : global::BRITEVEX.Machines.Slots.Components.FreeSpinsBackgroundComponent
    {
        /// <summary>Stored only: whether the background animates back from free spins to the regular game (528 and 531 set it).</summary>
        public bool AnimateFsToRegular { get; set; }

        /// <summary>The free-spins background elements' state names, with the state index each is shown in.</summary>
        protected global::System.Collections.Generic.Dictionary<string, int> FreespinsElementsStateNames;
        public virtual void SetStates(global::System.Collections.Generic.Dictionary<string, int> freespinsElementsStateNames) => FreespinsElementsStateNames = freespinsElementsStateNames;
    }
}
