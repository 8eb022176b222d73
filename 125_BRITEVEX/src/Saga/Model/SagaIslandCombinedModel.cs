/*
 * Pairs an island model with its DashPoints state so both travel as one value; Empty pairs the two
 * Empty models.
 */
namespace BRITEVEX.Saga.Model
{
    using DashPoints.API.Model;
    
    public class SagaIslandCombinedModel
    {
        public static readonly SagaIslandCombinedModel Empty = new SagaIslandCombinedModel(SagaIslandModel.Empty, DashPointsStateModel.Empty);

        public readonly SagaIslandModel IslandModel;
        public readonly DashPointsStateModel DashPointsModel;
        
        public SagaIslandCombinedModel(SagaIslandModel islandModel, DashPointsStateModel dashPointsModel)
        {
            // Null arguments fall back to the Empty models, so neither field is ever null.
            IslandModel = islandModel ?? SagaIslandModel.Empty;
            DashPointsModel = dashPointsModel ?? DashPointsStateModel.Empty;
        }
    }
}
