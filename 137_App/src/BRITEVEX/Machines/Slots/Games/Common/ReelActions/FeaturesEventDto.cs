// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.FeaturesEventDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions
{
    public partial class FeaturesEventDto
    {
        public static dynamic GetAnimationById(string lastIconInRowAnticipationFeature, string animationSet) => default;
        public static dynamic GetAnimationsById(dynamic delayJackpotAnticipationFeature, dynamic introSet, dynamic showSet) => default;
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderGeneralInfo GetFeatureBuilderInfo(string arg0) => default;
        public static bool IsFeatureAvailable(dynamic lastIconInRowAnticipationFeature) => default;
    }
}
