// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.GetJackpotEligibilityApiProxy is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial class GetJackpotEligibilityApiProxy
    {
        public virtual dynamic Execute(string arg0, string arg1, global::BRITEVEX.Jackpot.API.Dto.JackpotEligibilityScreenModel request) => default;
    }
}
