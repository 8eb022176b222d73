/*
 * Builds a jackpot asset key from an id and an index: id "abc" with index 2 gives
 * progressivejackpot_abc_index_2.
 */
namespace BRITEVEX.BlastGame
{
    public class BlastGameJackpotAssetKeyBuilder
    {
        public static string GetAssetKey(string jackpotId, int indexId)
        {
            var idString = indexId.ToString();
            return $"progressivejackpot_{jackpotId}_index_{idString}";
        }
    }
}
