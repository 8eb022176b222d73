/*
 * Per-wedge free-spin amounts, multipliers and modes, held as service-supplied strings.
 */
namespace OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Model
{
    public class ItemFreeSpinsData
    {
        public string[] FsAmounts;

        public string[] FsMultipliers;

        public string[] FsModes;
    }
}
