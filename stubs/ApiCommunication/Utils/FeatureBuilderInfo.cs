// Stand-in written from the program's callers: ApiCommunication.Utils.FeatureBuilderInfo is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class FeatureBuilderInfo
    {
        public FeatureBuilderInfo() { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CurrentFeatureViewDto { get; set; }
        public FeatureBuilderInfo(string featureId, bool isAvailable, dynamic dto, dynamic loadedResources, dynamic currentFeatureViewDto, dynamic previousFeatureViewDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase arg6) { }
        public virtual dynamic Id { get; set; }
        public virtual bool IsAvailable { get; set; }
    }
}
