/*
 * Contract with Subscribe and Unsubscribe, plus an asynchronous, cancellable check of config
 * availability per machine id.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Trophies.Widget.Interactor
{
    public interface ITrophiesWidgetRegistrationInteractor
    {
        void Subscribe();
        void Unsubscribe();
        Task<bool> IsConfigAvailable(int machineId, CancellationToken stopToken);
    }
}
