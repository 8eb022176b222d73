// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DefaultIconNameConvention is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class DefaultIconNameConvention : global::ReelsEngine.IIconNameConvention
    {
        public DefaultIconNameConvention() { }
        public DefaultIconNameConvention(string arg0, string arg1) { }
        public virtual string GetName(int iconIndex, bool arg1) => default;
    }
}
