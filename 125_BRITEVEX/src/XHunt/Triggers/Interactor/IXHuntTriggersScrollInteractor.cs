/*
 * Asynchronously builds the list of trigger view data for the scroll view and supports
 * cancellation.
 */
using BRITEVEX.XHunt.Triggers.View.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Triggers.Interactor
{
internal interface IXHuntTriggersScrollInteractor
{
Task<List<TriggerViewData>> GetTriggersViewData(CancellationToken token);
}
}
