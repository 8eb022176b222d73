/*
 * One ring of the mini-game wheel, identified by CircleId and holding its wedges in an array that
 * lookups index by wedge position. Empty uses id -1 and no wedges.
 */
using Core.Utils;

namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotWheelCircleModel
    {
        public static readonly CommunalJackpotWheelCircleModel Empty
            = new CommunalJackpotWheelCircleModel(-1, Array<CommunalJackpotWedgeModel>.Empty);

        
        public readonly int CircleId;
        public readonly CommunalJackpotWedgeModel[] Wedges;

        public CommunalJackpotWheelCircleModel(int circleId, CommunalJackpotWedgeModel[] wedges)
        {
            CircleId = circleId;
            Wedges = wedges;
        }
    }
}
