/*
 * Empty class with no members; only its type distinguishes it.
 */
namespace BRITEVEX.PlayerProfile.Trophies.Model.Scroll
{
    public class TrophiesMachinePlaceholderModel
    {
    }
}
