namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// The reward bundles of contest instances. IContestApi's answer; nothing in the tree reads its fields.
    /// </summary>
    public class ContestRewardsBundlesDto
    {
    }
}
