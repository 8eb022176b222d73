/*
 * Points by circle and wedge index at the wedge one circle landed on, with a win flag. Empty uses
 * indices -1 and false.
 */
namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotWinCircleModel
    {
        public static readonly CommunalJackpotWinCircleModel Empty
            = new CommunalJackpotWinCircleModel(-1, -1, false);

        public readonly int CircleId;
        public readonly int WedgeId;
        public readonly bool Win;

        public CommunalJackpotWinCircleModel(int circleId, int wedgeId, bool win)
        {
            CircleId = circleId;
            WedgeId = wedgeId;
            Win = win;
        }
    }
}
