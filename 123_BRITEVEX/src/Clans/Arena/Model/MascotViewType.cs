/*
 * Holds mascot view type strings for the default, preview, items page and bye-bye views.
 */
namespace BRITEVEX.Clans.Arena.Model
{
    public static class MascotViewType
    {
        public const string Default = "Default";
        public const string Preview = "Preview";
        public const string ItemsPage = "ItemsPage";
        public const string ByeBye = "ByeBye";
    }
}
