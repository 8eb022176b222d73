// Stand-in written from the program's callers: Game469.VeniceJackpotConstants is used here but not held by this program.

namespace Game469
{
    public partial class VeniceJackpotConstants
    {
    }
}
