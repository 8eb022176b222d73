/*
 * Checks, for each repository type T, whether that promotion is enabled.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Promotions
{
    public interface IPromotionEnabledProvider
    {
        bool IsPromotionEnabled<T>() where T : IPromotionRepository;
    }
}
