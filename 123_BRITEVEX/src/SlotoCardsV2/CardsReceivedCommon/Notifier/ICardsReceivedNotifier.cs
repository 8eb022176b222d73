/*
 * Sends a notification for one trigger type and completes with Unit.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Notifier
{
    public interface ICardsReceivedNotifier
    {
        Task<Unit> Notify(string triggerType);
    }
}
