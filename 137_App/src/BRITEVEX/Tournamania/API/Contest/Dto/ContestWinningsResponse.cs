namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// The player's contest winnings history. IContestApi's answer; nothing in the tree reads its fields.
    /// </summary>
    public class ContestWinningsResponse
    {
    }
}
