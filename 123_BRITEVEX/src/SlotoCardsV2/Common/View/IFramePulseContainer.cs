/*
 * Gives access to a frame pulse object through one read-only property.
 */
namespace BRITEVEX.SlotoCardsV2.Common.View
{
    public interface IFramePulseContainer
    {
        Monosyne.IFramePulse FramePulser { get; }
    }
}
