/*
 * Contract for the pending received trophies collection, which readers observe and which changes
 * only through AddTrophies and RemoveTrophies.
 */
using SF.Common;
using BRITEVEX.Trophies.Notifications.Model;

namespace BRITEVEX.Trophies.Notifications.Strorage
{
    public interface ITrophiesReceivedStorage
    {
        void AddTrophies(TrophiesReceivedViewModel model);
        void RemoveTrophies(TrophiesReceivedViewModel model);
        IReadOnlyObservableCollection<TrophiesReceivedViewModel> PendingTrophies { get; }
    }
}
