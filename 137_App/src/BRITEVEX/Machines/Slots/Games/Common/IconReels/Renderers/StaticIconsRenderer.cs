// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.StaticIconsRenderer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class StaticIconsRenderer
    {
        public StaticIconsRenderer() { }
        public StaticIconsRenderer(global::BRITEVEX.Machines.Slots.Games.Common.IconReels.IconReelIconsSceneObject arg0, global::Monosyne.Scene.V3.ColorCorrectionModel imageModel) { }
    }
}
