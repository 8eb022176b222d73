/*
 * Builds a map from string keys to lists of cloud view models, using step models, the size and
 * position of the fog holder, the position of the step holder and a scale factor.
 */
using System.Collections.Generic;
using Monosyne;
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.View.Fog
{
    public interface ISagaFogInitializer
    {
        Dictionary<string, List<SagaCloudViewModel>> CreateCloudsMap(SagaStepModel[] steps, Size fogHolderSize, Vector2D fogHolderPosition, Vector2D stepHolderPosition, float scaleCoefficient);
    }
}
