/*
 * Contract over pending received trophies: an observable read-only collection, a HasNewTrophies
 * flag and DequeueTrophies to take one item.
 */
using SF.Common;
using BRITEVEX.Trophies.Notifications.Model;

namespace BRITEVEX.Trophies.Notifications.Interactor
{
    public interface ITrophiesReceivedInteractor
    {
        bool HasNewTrophies { get; }

        IReadOnlyObservableCollection<TrophiesReceivedViewModel> PendingTrophies { get; }
        TrophiesReceivedViewModel DequeueTrophies();
    }
}
