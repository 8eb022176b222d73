// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.EligibilityResult is used here but not held by this program.
// What an eligibility popup closes with: the index and the total bet of the bet picked, and the eligibility it gives.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class EligibilityResult
    {
        public EligibilityResult() { }
        public EligibilityResult(int selectedIndex, double selectedBet, global::BRITEVEX.Jackpot.API.Model.EligibilityStatus status)
        {
            Index = selectedIndex;
            TotalBet = selectedBet;
            Status = status;
        }
        public virtual int Index { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Model.EligibilityStatus Status { get; set; }
        public virtual double TotalBet { get; set; }
    }
}
