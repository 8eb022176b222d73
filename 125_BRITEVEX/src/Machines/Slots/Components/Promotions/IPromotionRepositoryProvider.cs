/*
 * Returns the promotion repository of the requested type T.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions
{
    public interface IPromotionRepositoryProvider
    {
        T GetRepository<T>() where T : IPromotionRepository;
    }
}
