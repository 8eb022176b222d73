/*
 * Milestone item view that reports whether it is paid, plays a purchase animation and toggles a
 * plus animation.
 */
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IXHuntMilestoneItemView
    {
        bool IsPaid { get; }

        Task ShowPurchaseAnimation();
        void SetPlusAnimation(bool active);
    }
}
