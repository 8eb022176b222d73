// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.EligibilityStatus is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public enum EligibilityStatus
    {
        CanBeEligible,
        DidntMeetRequirements,
        Eligible,
        Excluded,
        Mega,
        NoLink,
        None,
        NotEligible,
        NotEligibleForMinor,
        Pending,
        Play,
        TrainingMode,
        Unknown
    }
}
