// The item group whose clan progress a map asks for (None: the item's own progress, group 0).
namespace BRITEVEX.ProgressMap.Model
{
    public static class MapClanRewardType
    {
        public const int None = 0;
    }
}
