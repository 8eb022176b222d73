/*
 * Declares settable configuration for a dialog minigame: a bonus wedge id, root, dialog and
 * character ids, and state name patterns for showing and hiding the dialog, hiding the minigame,
 * the character voiceover, and the character's default state.
 */
namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Configuration
{
    public interface IConfigurationDto
    {
        int BonusWedgeId { get; set; }
        string RootId { get; set; }
        string DialogId { get; set; }
        string CharacterId { get; set; }
        string DialogShowStatePattern { get; set; }
        string DialogHideStatePattern { get; set; }
        string HideMinigameStateName { get; set; }
        string ChatacterVoiceoverStatePattern { get; set; }
        string ChatacterDefaultState { get; set; }
    }
}
