// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.RotatingIconsRenderer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class RotatingIconsRenderer
    {
        public RotatingIconsRenderer() { }
        public virtual void Dispose() { }
        public RotatingIconsRenderer(global::BRITEVEX.Machines.Slots.Games.Common.IconReels.IconReelIconsSceneObject arg0, global::Monosyne.Scene.V3.ColorCorrectionModel imageModel, dynamic symbolSize, global::Monosyne.Size iconSize, dynamic arg4, float inset) { }
    }
}
