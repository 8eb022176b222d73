/*
 * Reads a numeric array from a response's additionalValues by key. It returns an empty array when
 * the map or key is missing or the value isn't an object array; otherwise each element goes
 * through Convert.ToInt64.
 */
using BRITEVEX.GameNRE.Model;
using System.Linq;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public static class MiniGameExtensions
    {
        public static long[] ExtractAdditionalData(this MiniGameBase miniGame, CommonResponse bonusMessage, string key)
        {
            var intArray = new long[0];

            if (bonusMessage.additionalValues == null || !bonusMessage.additionalValues.ContainsKey(key))
            {
                return intArray;
            }
            var array = bonusMessage.additionalValues[key] as object[];

            if (array == null)
            {
                return intArray;
            }

            return array.Select(e => (long)System.Convert.ToInt64(e)).ToArray();
        }
    }
}
