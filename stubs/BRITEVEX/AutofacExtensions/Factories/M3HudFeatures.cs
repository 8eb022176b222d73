// Stand-in written from the program's callers: BRITEVEX.AutofacExtensions.Factories.M3HudFeatures is used here but not held by this program.

namespace BRITEVEX.AutofacExtensions.Factories
{
    public partial class M3HudFeatures
    {
        public static dynamic Clans { get; set; }
    }
}
