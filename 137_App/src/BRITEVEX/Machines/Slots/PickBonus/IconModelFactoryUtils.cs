// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.IconModelFactoryUtils is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public partial class IconModelFactoryUtils
    {
        public static global::ReelsEngine.IIconNameConvention CreateDefaultIconNameConvention() => new global::BRITEVEX.Machines.Slots.Games.Common.DefaultIconNameConvention();
    }
}
