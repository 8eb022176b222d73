// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.Common.PromoPanelViewBase is used here but not held by this program.
// A promotion's panel on the reels scene, found by its id: valid when the scene holds it; Init shows it (its "start"
// state, as the panel views' Show posts).
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Promotions.Common
{
    public partial class PromoPanelViewBase
    {
        public PromoPanelViewBase(ContainerNode scene, string panelId)
        {
            Panel = scene?.FindById<ControlNode>(panelId);
        }

        public virtual ControlNode Panel { get; }

        public virtual bool Valid => Panel != null;

        public virtual void Init() => Panel?.PostStateMachineEvent("start");
    }
}
