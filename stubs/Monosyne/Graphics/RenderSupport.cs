// Stand-in for the Monosyne engine's render support (Monosyne.Graphics.RenderSupport): the game's shared render states.
namespace Monosyne.Graphics
{
    public class RenderSupport
    {
        public BlendStatesManager BlendStatesManager { get; } = new BlendStatesManager();

        /// <summary>The projection the game renders with by default (its planes: the visible area in world units).</summary>
        public ProjectionState DefaultProjectionState { get; } = new ProjectionState();

        /// <summary>Makes the effects that draw with the features a mask of effect interfaces names.</summary>
        public Effects.EffectFactory EffectFactory { get; } = new Effects.EffectFactory();
    }
}
