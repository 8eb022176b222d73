// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Infra.PromotionsIconInjector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Infra
{
    public partial class PromotionsIconInjector
    {
        public PromotionsIconInjector() { }
        public virtual void Inject(int promotionIcon, int triggerIcon, int triggerProbability, global::System.Collections.Generic.List<int> triggerReels, int normalizedProbability, global::System.Collections.Generic.List<int> animatableProbabilityIcons) { }
        public PromotionsIconInjector(global::System.Random random, dynamic arg1) { }
    }
}
