// Stand-in written from the program's callers: Components.ComponentsExtensions is used here but not held by this program.

namespace Components
{
    public static partial class ComponentsExtensions
    {
        public static void Register(this global::BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ReelEngineSystem.IconWatermarksUpdateRenderInfoSystem self) { }
    }
}
