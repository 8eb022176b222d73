// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.SurpriseType is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class SurpriseType
    {
        public static int StandardBonus { get; set; }
    }
}
