/*
 * Holds the game id parsed from one reward's result.
 */
namespace BRITEVEX.ArenaRewards.Model.Dto
{
    public class ArenaRewardResultDto
    {
        public string gameId;
    }
}
