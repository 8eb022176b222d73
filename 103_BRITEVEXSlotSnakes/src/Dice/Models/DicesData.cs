/*
 * Carries two die results and their total as public fields.
 */
using Newtonsoft.Json;

namespace BRITEVEX.SlotSnakes.Dice.Models
{
    public class DicesData
    {
        public int firstDiceResult;
        public int secondDiceResult;
        public int total;
    }
}
