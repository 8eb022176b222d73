/*
 * Empty model type whose binding selects the header row view.
 */
namespace BRITEVEX.PlayerProfile.Trophies.Model.Scroll
{
    public class TrophiesHeaderModel
    {
    }
}
