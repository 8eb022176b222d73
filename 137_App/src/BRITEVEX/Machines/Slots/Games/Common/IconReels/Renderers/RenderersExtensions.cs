// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.RenderersExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public static partial class RenderersExtensions
    {
        public static void Dispose(this global::BRITEVEX.Machines.UI.IconsSceneObject self, bool disposing) { }
    }
}
