/*
 * Exposes a frame pulse through the FramePulser property.
 */
namespace BRITEVEX.PuzzleCardGame
{
    using Monosyne;

    public interface IFramePulseContainer
    {
	    IFramePulse FramePulser { get; }
    }
}
