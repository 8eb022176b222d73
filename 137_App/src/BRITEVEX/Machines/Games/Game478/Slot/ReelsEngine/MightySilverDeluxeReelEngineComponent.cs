// Stand-in written from its callers (Game478's regular-spin and scatter animation components): Mighty Silver Deluxe's
// multi-engine reel engine component, which no file holds. Its callers read the reel engines (the first one for wild icons).
// Declared under Game478.Slot.ReelsEngine, where the using lines name it; no Game478 file names the engine's ReelsEngine
// relatively, so the namespace hides nothing.
namespace BRITEVEX.Machines.Games.Game478.Slot.ReelsEngine
{
    public class MightySilverDeluxeReelEngineComponent : global::BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent
    {
    }
}
