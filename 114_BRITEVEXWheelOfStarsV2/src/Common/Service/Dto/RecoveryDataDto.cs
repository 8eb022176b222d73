/*
 * One entry of the games-to-recover list, holding a collection id and a finished flag.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class RecoveryDataDto
    {
        public bool gameFinished;
        public int collectionId;
    }
}
