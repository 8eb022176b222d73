/*
 * Data for the header prize step: a required rectangle that the view uses for tooltip placement
 * and highlighting.
 */
using JetBrains.Annotations;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.Model
{
    public class SetHeaderPrizeStepData : SlotoCardsPopupAdditionalDataBase
    {
        [NotNull]
        public Rectangle Rect { get; }

        public SetHeaderPrizeStepData([NotNull] Rectangle rect)
        {
            Rect = rect;
        }
    }
}
