/*
 * View type names as string constants, each one equal to its field name.
 */
namespace BRITEVEX.ClansMascot.Common.Model
{
    public static class MascotViewType
    {
        public const string Default = "Default";
        public const string Preview = "Preview";
        public const string ItemsPage = "ItemsPage";
        public const string ByeBye = "ByeBye";
    }
}
