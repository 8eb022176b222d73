// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.MultiplierReelsJackpotModelInfoFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class MultiplierReelsJackpotModelInfoFactory
    {
        public MultiplierReelsJackpotModelInfoFactory() { }
        public MultiplierReelsJackpotModelInfoFactory(int[] invisibleJackpotIds) { }
    }
}
