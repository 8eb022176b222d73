// Stand-in for the Monosyne engine's particle emitter node (Monosyne.Scene.Common.ParticleNode): a scene's particles
// (nothing is drawn here: a blank placeholder).
using Monosyne.Scene.V3;

namespace Monosyne.Scene.Common
{
    public class ParticleNode : ControlNode
    {
        public ParticleNode(Game game) : base(game)
        {
        }

        /// <summary>Starts the emitter over (no particles are kept here, so there is nothing to clear).</summary>
        public void Reset()
        {
        }
    }
}
