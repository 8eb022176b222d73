/*
 * One cover entry of coversConfig: an image name and integer positions.
 */
namespace BRITEVEX.BlastGame.Model.Dto
{
    public class BlastGameCoverParametersDto
    {
        public string coverName;
        public int[] positions;
    }
}
