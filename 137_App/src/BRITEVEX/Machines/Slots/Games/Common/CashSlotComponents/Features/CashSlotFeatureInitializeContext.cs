// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotFeatureInitializeContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotFeatureInitializeContext
    {
        public virtual int GameId { get; set; }
        public virtual global::Monosyne.Scene.V3.ContainerNode RootScene { get; set; }
    }
}
