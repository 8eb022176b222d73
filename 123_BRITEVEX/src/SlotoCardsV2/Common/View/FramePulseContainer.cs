/*
 * Holds one frame pulse source, given at construction, and exposes it read-only.
 */
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Common.View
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
