/*
 * Reports whether a promotion is enabled by reading the PromoEnabled flag of the repository of
 * type T. The repository is fetched from the injected repository component on every call. The
 * abstract base lets callers ask any promotion without knowing T.
 */
using BRITEVEX.Machines.Slots.Components.Promotions.Repositories;

namespace BRITEVEX.Machines.Slots.Components.Promotions
{
	public abstract class PromotionComponentBase : SlotComponentBase
	{
		public abstract bool IsPromoEnabled();
	}

	public class PromotionComponent<T> : PromotionComponentBase where T : IPromotionRepository
	{
		private readonly PromotionsRepositoryComponent _promotionsRepositoryComponent;

		public PromotionComponent(PromotionsRepositoryComponent promotionsRepositoryComponent)
		{
			_promotionsRepositoryComponent = promotionsRepositoryComponent;
		}

		public override bool IsPromoEnabled()
		{
			return _promotionsRepositoryComponent.GetRepository<T>().PromoEnabled;
		}
	}
}
