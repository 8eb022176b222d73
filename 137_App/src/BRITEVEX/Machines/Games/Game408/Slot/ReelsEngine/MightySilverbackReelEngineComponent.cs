// Stand-in: machine 408's own reel engine component (BRITEVEX.Machines.Games.Game408.Slot.ReelsEngine.MightySilverbackReelEngineComponent)
// is not in the tree and its caller only puts it in the reel engine component's place; the plain reel engine component.
using Monosyne;

namespace BRITEVEX.Machines.Games.Game408.Slot.ReelsEngine
{
    public class MightySilverbackReelEngineComponent : global::BRITEVEX.Machines.Slots.Components.ReelEngineComponent
    {
        public MightySilverbackReelEngineComponent(Game game)
            : base(game)
        {
        }
    }
}
