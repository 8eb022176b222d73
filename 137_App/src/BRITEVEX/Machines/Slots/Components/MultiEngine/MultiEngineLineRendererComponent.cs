// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineRendererComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineLineRendererComponent : global::BRITEVEX.Machines.Slots.Components.LineRendererComponent
    {
        public MultiEngineLineRendererComponent(global::Monosyne.Game game) : base(game) { }
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsLinesObject> LineRenderObjects { get; set; }
    }
}
