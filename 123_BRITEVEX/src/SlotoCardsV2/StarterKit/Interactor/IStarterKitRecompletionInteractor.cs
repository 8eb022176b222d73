/*
 * Exposes the recompletion reward amount as a read-only double.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    internal interface IStarterKitRecompletionInteractor
    {
        double RecompletionRewardAmount { get; }
    }
}
