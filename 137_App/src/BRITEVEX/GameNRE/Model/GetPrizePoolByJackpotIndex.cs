// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GetPrizePoolByJackpotIndex is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GetPrizePoolByJackpotIndex
    {
        public GetPrizePoolByJackpotIndex() { }
        public virtual T GetCommandResult<T>() => default;
        public GetPrizePoolByJackpotIndex(int arg0, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) { }
    }
}
