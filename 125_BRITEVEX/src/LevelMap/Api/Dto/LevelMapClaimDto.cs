/*
 * Plain data holder with one public active flag and no behavior.
 */
namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapClaimDto
    {
        public bool active;
    }
}
