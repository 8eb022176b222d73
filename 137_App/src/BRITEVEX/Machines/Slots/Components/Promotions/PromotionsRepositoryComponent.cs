// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions
{
    public partial class PromotionsRepositoryComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual dynamic GetRepository<T>() => default;
    }
}
