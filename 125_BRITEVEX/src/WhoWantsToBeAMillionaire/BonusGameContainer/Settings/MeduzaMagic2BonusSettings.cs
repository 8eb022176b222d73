/*
 * Supplies the Game_1 variant of the quiz bonus: scene and bonus-win resource paths, jackpot
 * popups stored in popups subfolders, its asset tag, the jackpot prefix mmm and voice-overs turned
 * off. Passed to the jackpot panel classes, this prefix would produce keys such as mmm0 and
 * mmmsq1.
 */
namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Settings
{
    public class MeduzaMagic2BonusSettings : IWhoWantsToBeMillionaireSettings
    {
        public string BonusResourcePath => "WhoWantsToBeAMillionaireModule/Game_1/scene@.object";
        public string BonusPopupResourcePath => "WhoWantsToBeAMillionaireModule/Game_1/bonusWin@.object";
        public string GrandPopupResourcePath { get; } = "WhoWantsToBeAMillionaireModule/Game_1/popups/jackpotGrand/jackpotGrand_@.object";
        public string MajorPopupResourcePath { get; } = "WhoWantsToBeAMillionaireModule/Game_1/popups/jackpotWin/jackpotMajor_@.object";
        public string MinorPopupResourcePath { get; } = "WhoWantsToBeAMillionaireModule/Game_1/popups/jackpotWin/jackpotMinor_@.object";
        public string AssetsTag { get; } = "who_wants_to_be_millionaire_medusa";
        public string JackpotPrefix { get; } = "mmm";
        public bool WithVoiceOvers { get; } = false;
    }
}
