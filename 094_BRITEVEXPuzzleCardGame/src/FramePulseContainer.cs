/*
 * Holds one IFramePulse handed in at construction and exposes it read-only through FramePulser.
 */
using Monosyne;

namespace BRITEVEX.PuzzleCardGame
{
    public class FramePulseContainer : IFramePulseContainer
    {
        public FramePulseContainer(IFramePulse framePulser)
        {
            FramePulser = framePulser;
        }

        public IFramePulse FramePulser { get; }
    }
}
