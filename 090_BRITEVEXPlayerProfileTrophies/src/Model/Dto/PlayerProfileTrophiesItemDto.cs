/*
 * One medal entry: a type string and its amount.
 */
namespace BRITEVEX.PlayerProfile.Trophies.Model.Dto
{
    public class PlayerProfileTrophiesItemDto
    {
        public string type;
        public int amount;
    }
}
