// The namespace BRITEVEX.Machines.Slots.Components.Promotions.Repositories, which PromotionComponent imports; the repository component it uses is Promotions.PromotionsRepositoryComponent.
namespace BRITEVEX.Machines.Slots.Components.Promotions.Repositories
{
}
