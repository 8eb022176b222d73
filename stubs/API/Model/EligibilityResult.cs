// Stand-in written from the program's callers: API.Model.EligibilityResult is used here but not held by this program.

namespace API.Model
{
    public partial class EligibilityResult
    {
        public EligibilityResult() { }
        public EligibilityResult(int index, double bet, dynamic trainingMode) { }
    }
}
