/*
 * Exposes a single parameterless KillPresentation call that returns nothing.
 */
namespace BRITEVEX.ClansMascot.Character.Cancellation
{
    internal interface IClansMascotFeatureCancellationInteractor
    {
        void KillPresentation();
    }
}
