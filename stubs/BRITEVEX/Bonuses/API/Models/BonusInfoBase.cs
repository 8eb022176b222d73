// Stand-in for the bonuses framework's bonus info base (BRITEVEX.Bonuses.API.Models.BonusInfoBase): what a bonus
// carries for its kind.
namespace BRITEVEX.Bonuses.API.Models
{
    public class BonusInfoBase
    {
    }
}
