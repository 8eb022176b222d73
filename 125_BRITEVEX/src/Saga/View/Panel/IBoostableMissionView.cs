/*
 * Mission view that receives an array of mission booster models.
 */
using BRITEVEX.MissionsBoosters.API.Model;

namespace BRITEVEX.Saga.View.Panel
{
    public interface IBoostableMissionView
    {
        void SetData(MissionsBoosterModel[] boosters);
    }
}
