/*
 * Asynchronous slot-stop hook whose work the caller awaits through the returned Task.
 */
using System.Threading.Tasks;
using BRITEVEX.Common.Model.Game;

namespace BRITEVEX.Machines.Slots.Components.Promotions
{
    public interface IPromotionSlotStopHandler
    {
        Task OnSlotStop();
    }
}
