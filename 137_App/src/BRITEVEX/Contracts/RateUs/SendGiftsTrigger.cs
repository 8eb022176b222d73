// Stand-in written from the program's callers: BRITEVEX.Contracts.RateUs.SendGiftsTrigger is used here but not held by this program.

namespace BRITEVEX.Contracts.RateUs
{
    public partial class SendGiftsTrigger
    {
        public static dynamic MegaWin { get; set; }
    }
}
