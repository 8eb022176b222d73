/*
 * Read-only settings for the bonus game: resource paths for the bonus screen, its popup and three
 * jackpot tier popups, plus an assets tag, a jackpot prefix and a voice-over switch.
 */
namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Settings
{
    public interface IWhoWantsToBeMillionaireSettings
    {
        string BonusResourcePath { get; }

        string BonusPopupResourcePath { get; }

        string GrandPopupResourcePath { get; }

        string MajorPopupResourcePath { get; }

        string MinorPopupResourcePath { get; }

        string AssetsTag { get; }

        string JackpotPrefix { get; }

        bool WithVoiceOvers { get; }
    }
}
