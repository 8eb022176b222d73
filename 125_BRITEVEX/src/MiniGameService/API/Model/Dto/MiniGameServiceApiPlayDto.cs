/*
 * Result of playing a game: the wedge id (-1 until set), untyped info, and rewards labeled by a
 * type string.
 */
namespace BRITEVEX.MiniGameService.API.Model.Dto
{
    public class MiniGameServiceApiPlayDto
    {
        public int wedgeId = -1;
        public object info;
        public RewardDto[] rewards;
    }
    
    public class RewardDto
    {
        public string type;
        public object info;
    }
}
