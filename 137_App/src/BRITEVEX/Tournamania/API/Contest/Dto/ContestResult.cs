namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// A contest in the contests list. IContestApi's answer; nothing in the tree reads its fields.
    /// </summary>
    public class ContestResult
    {
    }
}
