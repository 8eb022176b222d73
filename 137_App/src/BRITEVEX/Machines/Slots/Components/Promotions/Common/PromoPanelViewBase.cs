// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.Common.PromoPanelViewBase is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.Common
{
    public partial class PromoPanelViewBase
    {
        public PromoPanelViewBase() { }
        public virtual void Init() { }
        public virtual dynamic Panel { get; set; }
        public PromoPanelViewBase(global::Monosyne.Scene.V3.ContainerNode scene, string stickyWildsPromotionPanelId) { }
        public virtual bool Valid { get; set; }
    }
}
