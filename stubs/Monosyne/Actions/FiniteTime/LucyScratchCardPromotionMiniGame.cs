// Stand-in written from the program's callers: Monosyne.Actions.FiniteTime.LucyScratchCardPromotionMiniGame is used here but not held by this program.

namespace Monosyne.Actions.FiniteTime
{
    public partial class LucyScratchCardPromotionMiniGame
    {
        public virtual void RegisterScene(global::BRITEVEX.Machines.Slots.Components.Promotions.LucyScratchCard.LucyScratchCardPromotionMiniGameScene arg0) { }
        public virtual void Start() { }
    }
}
