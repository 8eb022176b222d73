// Stand-in written from the program's callers: Machines.Networking.Model.ModelExtensions is used here but not held by this program.

namespace Machines.Networking.Model
{
    public static partial class ModelExtensions
    {
        public static dynamic BuildWaitForChannels(this global::BRITEVEX.Machines.Games.Game489.Animations.SmokinRapidAnimationBuilderForAnimationComponent self) => default;
        public static dynamic CreateRapidIconAnimation(this global::BRITEVEX.Machines.Games.Game489.Animations.SmokinRapidAnimationBuilderForAnimationComponent self, dynamic featuresEventDto, global::Monosyne.Actions.Interval.EmptyIntervalAction arg1) => default;
        public static dynamic GetFeatureAnimationAfterWinLines(this global::BRITEVEX.Machines.Games.Game489.Animations.SmokinRapidBonusAnimationComponent self) => default;
        public static void OnInitialize(this global::BRITEVEX.Machines.Games.Game489.Animations.SmokinRapidAnimationBuilderForAnimationComponent self) { }
    }
}
