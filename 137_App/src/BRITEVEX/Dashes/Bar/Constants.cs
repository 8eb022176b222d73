// The program's own dashes bar bus names (125/Dashes), written from their callers: the bar's topic and the premium
// track offer the arena asks it to show (DashesArenaController publishes "BRITEVEX.Dashes.Bar"/"ShowDashMaxOffer").
namespace BRITEVEX.Dashes.Bar
{
    public static class Constants
    {
        public const string SubFeatureContextName = "BRITEVEX.Dashes.Bar";
        public const string ShowMaxOfferMessage = "ShowDashMaxOffer";
    }
}
