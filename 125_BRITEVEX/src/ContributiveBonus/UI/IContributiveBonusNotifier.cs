/*
 * Declares a disposable notifier that subscribes to updates.
 */
namespace BRITEVEX.ContributiveBonus.UI
{
    public interface IContributiveBonusNotifier: System.IDisposable
    {
        void SubscribeOnUpdate();
    }
}
