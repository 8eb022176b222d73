/*
 * Asynchronously yields the bool outcome of an exit popup.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.ManualExit.ExitAssistant
{
    public interface IExitPopupAssistant
    {
        Task<bool> GetExitPopupResult();
    }
}
