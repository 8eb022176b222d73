/*
 * Holds the background sound name for the welcome popup.
 */
namespace BRITEVEX.BonusGame.Common.Popups
{
    public class BonusGameWelcomePopupData
    {
        public readonly string SoundBgName;

        public BonusGameWelcomePopupData(string soundBgName)
        {
            SoundBgName = soundBgName;
        }
    }
}
