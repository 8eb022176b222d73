namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// The player's contest winnings since a time. IContestApi's answer; nothing in the tree reads its fields.
    /// </summary>
    public class ContestWinningResponse
    {
    }
}
