// Stand-in written from the program's callers: BRITEVEX.AutofacExtensions.Factories.M3HudFeatures is used here but not held by this program.

namespace BRITEVEX.AutofacExtensions.Factories
{
    public partial class M3HudFeatures
    {
        /// <summary>The HUD's clans feature: the segmentation's Clans.</summary>
        public static BRITEVEX.Segmentation.API.GameFeature Clans => BRITEVEX.Segmentation.API.GameFeature.Clans;
    }
}
