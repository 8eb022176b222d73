/*
 * Game start data: extends PachinkoGameDto with mode, game id, total rewards and a game diff.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoStartDto : PachinkoGameDto
    {
        public string mode;
        public string gameId;
        public PachinkoRewardsDto[] totalRewards;
        public PachinkoGameDiffDto gameDiff;
    }
}
