// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.InGameNotificationResult is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public enum InGameNotificationResult
    {
        Positive
    }
}
