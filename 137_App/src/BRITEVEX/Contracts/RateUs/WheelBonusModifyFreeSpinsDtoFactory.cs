// Stand-in written from the program's callers: BRITEVEX.Contracts.RateUs.WheelBonusModifyFreeSpinsDtoFactory is used here but not held by this program.

namespace BRITEVEX.Contracts.RateUs
{
    public partial class WheelBonusModifyFreeSpinsDtoFactory
    {
        public WheelBonusModifyFreeSpinsDtoFactory() { }
    }
}
