/*
 * Milestone item container that plays its after-purchase animation asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IXHuntMilestoneItemContainer
    {
        Task ShowAfterPurchaseAnimation();
    }
}
