// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.EligibilityResult is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class EligibilityResult
    {
        public EligibilityResult() { }
        public EligibilityResult(int selectedIndex, dynamic selectedBet, dynamic didntMeetRequirements) { }
        public virtual int Index { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Model.EligibilityStatus Status { get; set; }
        public virtual double TotalBet { get; set; }
    }
}
