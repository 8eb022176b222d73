// The feature-manager machines' reel engine component (BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultReelEngineComponent),
// written from its caller (125's default feature-manager component set puts it in the reel engine component's place): the
// reel engine component as it stands.
using Monosyne;

namespace BRITEVEX.Machines.Slots.Components.DefaultReelsEngine
{
    public class DefaultReelEngineComponent : ReelEngineComponent
    {
        public DefaultReelEngineComponent(Game game) : base(game)
        {
        }
    }
}
