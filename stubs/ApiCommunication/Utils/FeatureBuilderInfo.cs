// Stand-in written from the program's callers: ApiCommunication.Utils.FeatureBuilderInfo is used here but not held by this
// program. What a feature builder component worked out for one feature on the last response: its id, whether it was
// detected, its model, the resources loaded for it, its current and previous view data; resources are looked up by path
// among the loaded ones through the builder component.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace ApiCommunication.Utils
{
    public class FeatureBuilderInfo : IFeatureBuilderGeneralInfo, IFeatureBuilderViewInfo
    {
        private readonly FeatureBuilderComponentBase _builder;

        public FeatureBuilderInfo(string featureId, bool isAvailable, IFeatureModelDto dto, List<ResourceReference> loadedResources,
            IFeatureViewDto currentFeatureViewDto, IFeatureViewDto previousFeatureViewDto, FeatureBuilderComponentBase builder)
        {
            Id = featureId;
            IsAvailable = isAvailable;
            FeatureModelDto = dto;
            LoadedResources = loadedResources;
            CurrentFeatureViewDto = currentFeatureViewDto;
            PreviousFeatureViewDto = previousFeatureViewDto;
            _builder = builder;
        }

        public string Id { get; }
        public bool IsAvailable { get; }
        public IFeatureModelDto FeatureModelDto { get; }
        public List<ResourceReference> LoadedResources { get; }
        public IFeatureViewDto CurrentFeatureViewDto { get; }
        public IFeatureViewDto PreviousFeatureViewDto { get; }

        public ResourceReference GetResourceReferenceByPath(string resourcePath) =>
            _builder.GetResourceReferenceByPath(LoadedResources, resourcePath);

        public ResourceReference[] GetAllResourceReferencesByPath(string resourcePath) =>
            _builder.GetAllResourceReferencesByPath(LoadedResources, resourcePath);
    }
}
