// The roulette's casino dialog settings (no file holds an IConfigurationDto; written from its callers): the dialog is
// played in the roulette's own scene, which 125/RouletteBonusView hands over as the resource "minigame_461". The
// scene object ids and state names are guessed (the input processor's root "root"; the first wedge takes the bonus).
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Configuration
{
    public class RouletteDialogConfigurationDto : IConfigurationDto
    {
        public const string ResourceHandlerId = "minigame_461";
        public const string MiniGameResourcePath = "SicBoModule/SicBoService_461/scene@.object";

        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            { "root", new ObjectPath(MiniGameResourcePath, "root") },
            { "dialog", new ObjectPath(MiniGameResourcePath, "dialog") },
            { "character", new ObjectPath(MiniGameResourcePath, "character") },
        };

        public int BonusWedgeId { get; set; } = 0;
        public string RootId { get; set; } = "root";
        public string DialogId { get; set; } = "dialog";
        public string CharacterId { get; set; } = "character";
        public string DialogShowStatePattern { get; set; } = "show_{0}";
        public string DialogHideStatePattern { get; set; } = "hide_{0}";
        public string HideMinigameStateName { get; set; } = "hide";
        public string ChatacterVoiceoverStatePattern { get; set; } = "voiceover_{0}";
        public string ChatacterDefaultState { get; set; } = "idle";
    }
}
