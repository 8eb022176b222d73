/*
 * Two int durations for the accumulated clan set-completed animation: item appearance and item
 * move.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Settings
{
    public static class ClansSetCompletedAnimationSettings
    {
        public const int SetItemAppearanceDuration = 800;
        public const int SetItemMoveDuration = 60;
    }
}
