/*
 * Holds the end popup's background sound name and its total win text, which defaults to an empty
 * string.
 */
namespace BRITEVEX.BonusGame.Common.Popups
{
    public class BonusGameEndPopupData
    {
        public readonly string TotalWin;
        public readonly string SoundBgName;

        public BonusGameEndPopupData(string soundBgName, string totalWin = "")
        {
            TotalWin = totalWin;
            SoundBgName = soundBgName;
        }
    }
}
