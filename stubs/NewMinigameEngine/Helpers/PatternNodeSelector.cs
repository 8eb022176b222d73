// Stand-in written from the program's callers: NewMinigameEngine.Helpers.PatternNodeSelector is used here but not held by this program.

namespace NewMinigameEngine.Helpers
{
    public partial class PatternNodeSelector
    {
        public static T Select<T>(dynamic scene, string roundScene_Row_Items_Id_Pattern, int itemsCount) => default;
    }
}
