/*
 * Game data plus the list of possible rewards; extends PachinkoGameDto.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoPreviewDto : PachinkoGameDto
    {
        public PachinkoRewardsDto[] possibleRewards;
    }
}
