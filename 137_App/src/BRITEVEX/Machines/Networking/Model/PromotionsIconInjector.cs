// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.PromotionsIconInjector is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class PromotionsIconInjector
    {
        public PromotionsIconInjector() { }
        public virtual void Inject(int icon, int quantity, int length, global::System.Collections.Generic.List<int> reelsToInjectIds, int arg4, dynamic arg5) { }
        public PromotionsIconInjector(dynamic random, dynamic arg1) { }
        public virtual void Stretch(dynamic arg0, dynamic slotRows, int arg2) { }
    }
}
