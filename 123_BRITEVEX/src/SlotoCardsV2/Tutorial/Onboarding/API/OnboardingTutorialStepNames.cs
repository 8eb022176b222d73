/*
 * Defines the onboarding step identifiers and the ordered array of them that the loading
 * interactor hands to the tutorial handler's setup.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.API
{
    public static class OnboardingTutorialStepNames
    {
        public static string Welcome = "slotocards_onboarding.welcome";
        public static string CollectShiny = "slotocards_onboarding.collect_shiny";
        public static string SetIndication = "slotocards_onboarding.set_indication";
        public static string SetIcon = "slotocards_onboarding.set_icon";
        public static string SetHeaderPrize = "slotocards_onboarding.set_header_prize";

        /// <summary>
        /// Built at type initialization from the fields above, in this order.
        /// </summary>
        public static string[] Steps = new[]
        {
            Welcome,
            CollectShiny,
            SetIndication,
            SetIcon,
            SetHeaderPrize
        };
    }
}
