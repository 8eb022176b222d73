/*
 * Supplies the Game_0 variant of the quiz bonus: scene, bonus-win and jackpot popup paths all
 * directly in the Game_0 folder, its asset tag, the jackpot prefix mmiyc and voice-overs turned
 * on. Passed to the jackpot panel classes, this prefix yields keys such as mmiyc0.
 */
namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Settings
{
    public class MirrorMeIfYouCanBonusSettings : IWhoWantsToBeMillionaireSettings
    {
        public string BonusResourcePath => "WhoWantsToBeAMillionaireModule/Game_0/scene@.object";
        public string BonusPopupResourcePath => "WhoWantsToBeAMillionaireModule/Game_0/bonusWin@.object";
        public string GrandPopupResourcePath { get; } = "WhoWantsToBeAMillionaireModule/Game_0/jackpotGrand_@.object";
        public string MajorPopupResourcePath { get; } = "WhoWantsToBeAMillionaireModule/Game_0/jackpotMajor_@.object";
        public string MinorPopupResourcePath { get; } = "WhoWantsToBeAMillionaireModule/Game_0/jackpotMinor_@.object";
        public string AssetsTag { get; } = "who_wants_to_be_millionaire";
        public string JackpotPrefix { get; } = "mmiyc";
        public bool WithVoiceOvers { get; } = true;
    }
}
