// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Base.ViewContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Base
{
    public partial class ViewContext
    {
        public static dynamic ShowingBehaviors { get; set; }
    }
}
