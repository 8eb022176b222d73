namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// A contest's state for a machine: next users and high scores. IContestApi's answer; nothing in the tree reads its fields.
    /// </summary>
    public class ContestInfoResponseLite
    {
    }
}
