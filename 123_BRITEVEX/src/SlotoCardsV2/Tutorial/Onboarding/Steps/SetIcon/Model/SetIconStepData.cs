/*
 * Data for the set icon step: a rectangle and a scale vector, both required at construction and
 * read-only afterwards.
 */
using JetBrains.Annotations;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Model
{
    public class SetIconStepData : SlotoCardsPopupAdditionalDataBase
    {
        [NotNull]
        public Rectangle Rect { get; }

        [NotNull]
        public Vector2D Scale { get; }

        public SetIconStepData(
            [NotNull] Rectangle rect,
            [NotNull] Vector2D scale)
        {
            Rect = rect;
            Scale = scale;
        }
    }
}
