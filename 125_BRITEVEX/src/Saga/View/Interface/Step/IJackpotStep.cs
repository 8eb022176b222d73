/*
 * Contract for a jackpot step that receives a dash points state model.
 */
using BRITEVEX.DashPoints.API.Model;

namespace BRITEVEX.Saga.View.Interface.Step
{
    public interface IJackpotStep
    {
        void SetData(DashPointsStateModel dashesModel);
    }
}
