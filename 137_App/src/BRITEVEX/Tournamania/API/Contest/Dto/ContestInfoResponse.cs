using BRITEVEX.Tournamania.API.Model;

namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// A running contest's state for a machine, as the machine's preloader and tournament panel ask it
    /// (ITournamaniaService.GetContestsInfo): the contest as the panel shows it.
    /// </summary>
    public class ContestInfoResponse
    {
        public ContestInfoResponse(ContestInfoModel contest)
        {
            Contest = contest;
        }

        public ContestInfoModel Contest { get; }
    }
}
