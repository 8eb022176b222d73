// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineBottomLineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineBottomLineComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// This array of hide-symbol entries stays null until something sets it.
        /// </summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot.HideSymbolInfo[] HideSymbolsInfo { get; set; }
        public MultiEngineBottomLineComponent() { }
        /// <summary>
        /// Typed dynamic, so member access binds at runtime and a wrong member name fails only when
        /// reached.
        /// </summary>
        public virtual dynamic BottomLineSystems { get; set; }
        public MultiEngineBottomLineComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent multiReelEngineComponent) { }
        /// <summary>
        /// Empty here; an override receives the engine (its Index) and the reel whose direction
        /// changed.
        /// </summary>
        protected virtual void OnReelDirectionChanged(global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo engineInfo, int reel) { }
    }
}
