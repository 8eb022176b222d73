/*
 * Mutable pair of a medal count and its converted trophy type.
 */
using BRITEVEX.Trophies.Api.Model;

namespace BRITEVEX.PlayerProfile.Trophies.Model
{
    public class TrophiesItemModel
    {
        public int Count;
        public TrophiesType Type;
    }
}
