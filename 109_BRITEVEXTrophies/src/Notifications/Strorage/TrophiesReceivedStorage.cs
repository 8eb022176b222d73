/*
 * Keeps the pending received-trophy view models in an observable collection. Callers add and
 * remove items, while readers get only a read-only observable view that lets them watch changes
 * without editing the list.
 */
using System.Collections.Generic;
using SF.Common;
using BRITEVEX.Trophies.Notifications.Model;

namespace BRITEVEX.Trophies.Notifications.Strorage
{
    public class TrophiesReceivedStorage : ITrophiesReceivedStorage
    {
        public void AddTrophies(TrophiesReceivedViewModel model)
        {
            _pendingTrophies.Add(model);
        }

        public void RemoveTrophies(TrophiesReceivedViewModel model)
        {
            _pendingTrophies.Remove(model);
        }

        public IReadOnlyObservableCollection<TrophiesReceivedViewModel> PendingTrophies
        {
            get { return _pendingTrophies; }
        }

        private ObservableCollection<TrophiesReceivedViewModel> _pendingTrophies = new ObservableCollection<TrophiesReceivedViewModel>();
    }
}
