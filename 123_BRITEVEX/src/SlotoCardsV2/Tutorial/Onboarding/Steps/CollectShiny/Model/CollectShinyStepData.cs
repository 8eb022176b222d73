/*
 * Data type for the shiny step, carrying only the inherited IsSequenced flag.
 */
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny.Model
{
    internal class CollectShinyStepData : SlotoCardsPopupAdditionalDataBase
    {
    }
}
