// Stand-in written from the program's callers: BRITEVEX.Machines.Constants.Slot.DataMapping.Data.Params.MightySilverbackJackpotActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Constants.Slot.DataMapping.Data.Params
{
    public partial class MightySilverbackJackpotActionSource
    {
    }
}
