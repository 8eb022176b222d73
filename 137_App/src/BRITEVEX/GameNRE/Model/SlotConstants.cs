// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.SlotConstants is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class SlotConstants
    {
        public static dynamic AnimationNames { get; set; }
    }
}
