/*
 * An immutable pair of milestone icon view data and its milestone type, both set once in the
 * constructor.
 */
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.RewardNotification.Common.Model
{
    public class TypedMilestoneIconViewData
    {
        public readonly TrailMilestoneIconViewData Data;
        public readonly XHuntChaseMilestoneType Type;

        public TypedMilestoneIconViewData(TrailMilestoneIconViewData data, XHuntChaseMilestoneType type)
        {
            Data = data;
            Type = type;
        }
    }
}
