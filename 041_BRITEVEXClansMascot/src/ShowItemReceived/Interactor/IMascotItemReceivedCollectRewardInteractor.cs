/*
 * Collects a reward with no arguments and reports success as a bool.
 */
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Interactor
{
    public interface IMascotItemReceivedCollectRewardInteractor
    {
        Task<bool> Collect();
    }
}
