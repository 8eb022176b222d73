// The multi-engine feature data builder (BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine.MultiEngineFeatureDataBuilder<T>),
// written from its callers (the multi-engine feature sets hand it a data builder an engine): each engine's builder builds
// its data from the response, gathered in a MultiEngineDto by engine index.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine
{
    public partial class MultiEngineFeatureDataBuilder<T> : FeatureDataBuilderBase where T : class
    {
        private readonly Dictionary<int, FeatureDataBuilderBase> _builders;

        public MultiEngineFeatureDataBuilder(Dictionary<int, FeatureDataBuilderBase> builders)
        {
            _builders = builders ?? new Dictionary<int, FeatureDataBuilderBase>();
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            foreach (var builder in _builders.Values)
                builder.Initialize(featureInitializeContext);
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var dtos = new T[_builders.Count == 0 ? 0 : _builders.Keys.Max() + 1];
            foreach (var pair in _builders)
                dtos[pair.Key] = pair.Value.CalculateModelDto(featureContext) as T;
            return new MultiEngineDto<T>(dtos);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto) => featureModelDto as IFeatureViewDto;
    }
}
