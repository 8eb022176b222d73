/*
 * Values start at zero: One is 0, Two is 1, Three is 2.
 */
namespace BRITEVEX.SlotoCards.Crafting.Controller
{
    public enum CraftPreviewButtons
    {
        One,
        Two,
        Three
    }
}
