// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model.ISlotoCardsPopupAdditionalData is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model
{
    public partial interface ISlotoCardsPopupAdditionalData
    {
    }
}
