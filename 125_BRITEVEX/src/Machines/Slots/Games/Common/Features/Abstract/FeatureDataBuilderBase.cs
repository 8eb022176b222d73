/*
 * Turns a response context into a model DTO, then a model DTO into a view DTO, as two separate
 * steps, so a view can be recomputed from an existing model without a response. The public methods
 * only forward to the abstract Custom methods. Initialize forwards to OnInitialize, which does
 * nothing unless a subclass overrides it.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public abstract class FeatureDataBuilderBase
    {
        public IFeatureModelDto CalculateModelDto(IResponseFeatureContext featureContext)
        {
            return CustomCalculateModelDto(featureContext);
        }

        public IFeatureViewDto CalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return CustomCalculateViewDto(featureModelDto);
        }

        /// <summary>
        /// Both Custom methods are public as well, so callers can reach them directly without going
        /// through the wrappers above.
        /// </summary>
        public abstract IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext);
        public abstract IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto);

        public void Initialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            OnInitialize(featureInitializeContext);
        }

        protected virtual void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {

        }
    }
}
