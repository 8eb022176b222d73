// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions.IconReelsActionsContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions
{
    public partial class IconReelsActionsContext : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext
    {
        public IconReelsActionsContext() { }
        public IconReelsActionsContext(dynamic anticipationConfig, dynamic arg1, dynamic arg2, dynamic arg3, dynamic arg4, dynamic indexes, dynamic arg6) { }
    }
}
