// Stand-in for the Monosyne engine's batch states (Monosyne.Graphics.BatchStates): the states the next draws use.
namespace Monosyne.Graphics
{
    public struct BatchStates
    {
        public BlendState BlendState { get; set; }

        /// <summary>The effect the draws go through (none: the default one).</summary>
        public Effects.Effect Effect { get; set; }
    }
}
