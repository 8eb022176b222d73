namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// A running contest's state for a machine, as the machine's preloader and tournament panel ask it
    /// (ITournamaniaService.GetContestsInfo); nothing in the tree reads its fields.
    /// </summary>
    public class ContestInfoResponse
    {
    }
}
