/*
 * Supplies the arena header with the chase duration in milliseconds, a step count and its maximum,
 * plus the hunt title icon and hunt icon.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    public interface IXHuntArenaHeaderInteractor
    {
        float ChaseDurationMs { get; }
        int ChaseSteps { get; }
        int ChaseMaxSteps { get; }

        SpriteFrameSheet GetHuntTitleIcon();
        SpriteFrameSheet GetHuntIcon();
    }
}
