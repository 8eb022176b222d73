/*
 * Empty model type whose binding selects the medal machine info row view.
 */
namespace BRITEVEX.PlayerProfile.Trophies.Model.Scroll
{
    public class TrophiesMedalMachineInfoModel
    {
    }
}
