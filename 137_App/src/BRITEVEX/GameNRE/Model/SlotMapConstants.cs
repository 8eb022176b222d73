// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.SlotMapConstants is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class SlotMapConstants
    {
        public static dynamic IconsHolderName { get; set; }
    }
}
