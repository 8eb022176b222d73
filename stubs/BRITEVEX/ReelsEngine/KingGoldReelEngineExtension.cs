// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.KingGoldReelEngineExtension is used here but not held by this program.
// Turns the given icons on one reel into their gold versions at once (the id the increment further on), as 297's action
// plan asks after a reel's gold transition: every entity of that reel showing one of the icons is redrawn so, with no
// fall or spin (as the free-fall engine's ForceUpdate writes icons straight onto the entities).
using System.Linq;
using ReelsEngine.Components;

namespace BRITEVEX.ReelsEngine
{
    public static partial class KingGoldReelEngineExtension
    {
        public static void ForceUpdate(global::ReelsEngine.ReelEngine engine, int[] icons, int reel, int iconIncrement)
        {
            var reelIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            foreach (var entity in engine.EntitiesEngine.GetEntities(engine.EntitiesEngine.GetFilterByIndex(reelIndex, drawableIndex)).Array)
            {
                var icon = entity.Get<int>(drawableIndex);
                if (entity.Get<int>(reelIndex) == reel && icons.Contains(icon))
                    entity.Set(drawableIndex, icon + iconIncrement);
            }
        }
    }
}
