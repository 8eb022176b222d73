// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public partial class FeaturesEventDto
    {
        public FeaturesEventDto() { }
        public FeaturesEventDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase arg0, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase arg1, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase arg2) { }
        public static dynamic GetAnimationById(string anticipationFeatureId, string prepareAnimationEvent) => default;
        public virtual dynamic GetAnimationsById(string arg0, string arg1) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetAnimationsById(string arg0, string arg1, string arg2) => default;
        public static global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderGeneralInfo GetFeatureBuilderInfo(string anticipationFeatureId) => default;
        public static bool IsAnyFeatureAvailable(dynamic arg0) => default;
        public virtual bool IsAnyFeatureAvailable(string arg0, string arg1, string arg2) => default;
        public static bool IsFeatureAvailable(string flyCoinFeature) => default;
    }
}
