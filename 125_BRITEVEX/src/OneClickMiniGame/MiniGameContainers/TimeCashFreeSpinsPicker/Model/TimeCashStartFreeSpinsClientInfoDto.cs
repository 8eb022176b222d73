/*
 * Describes the JSON shape that is parsed out of each wedge's info, with its amounts and modes
 * kept as string arrays.
 */
namespace OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Model
{
    public class TimeCashStartFreeSpinsClientInfoDto
    {
        public ItemFreeSpinsDto clientInfo;

        public class ItemFreeSpinsDto
        {
            public string[] FsAmounts;
            public string[] FsModes;
        }
    }
}
