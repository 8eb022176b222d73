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

        /// <summary>The emitter's root layer, whose emission rate callers read and set (125/Pachinko's balls stop and restart
        /// their trail so).</summary>
        public ParticleLayer RootLayer { get; } = new ParticleLayer();

        /// <summary>Starts the emitter over (no particles are kept here, so there is nothing to clear).</summary>
        public void Reset()
        {
        }
    }

    /// <summary>A particle emitter's layer: its emitter's settings.</summary>
    public class ParticleLayer
    {
        public ParticleEmitterEnvironment EmitterEnvironment { get; } = new ParticleEmitterEnvironment();
    }

    /// <summary>An emitter's settings: how many particles it emits a second.</summary>
    public class ParticleEmitterEnvironment
    {
        public float EmissionRate { get; set; }
    }
}
