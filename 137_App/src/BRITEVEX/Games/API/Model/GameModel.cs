namespace BRITEVEX.Games.API.Model
{
    /// <summary>A game of the games repository: a machine of one of the lists, with the badge the settings give it.</summary>
    public class GameModel
    {
        // Declared before Empty: Empty's construction records its resources here.
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<int, bool> JsonConfBonusByResource =
            new System.Collections.Concurrent.ConcurrentDictionary<int, bool>();

        /// <summary>No game: what is shown for a game id the repository does not hold.</summary>
        public static readonly GameModel Empty = new GameModel(new MachineModel(new MachineDto { name = string.Empty }), string.Empty);

        public GameModel(MachineModel machine, string type)
        {
            GameId = machine.Id;
            Name = machine.Name;
            Type = type;
            IsAdventureRoom = machine.IsAdventureRoom;
            IsEvteriaClub = machine.IsEvteriaClub;
            IsLocked = machine.IsLocked;
            ResourceVersion = machine.ResourceVersion;
            var dto = machine.Dto;
            ResourceId = dto.resourceId;
            GameIconUrl = dto.gameIconUrl;
            DbResourceVersion = dto.dbResourceVersion;
            IsEmbedded = dto.isEmbedded;
            IsV3 = dto.isV3;
            IsMaasMachine = dto.isMaasMachine;
            IsMfeSlot = dto.isMfeSlot;
            IsSkuManiaSlot = dto.isSkuManiaSlot;
            SkuManiaAssetId = dto.skuManiaAssetId;
            IsSocialLiftEnabled = dto.isSocialLiftEnabled;
            AppUpdateRequired = dto.appUpdateRequired;
            IsAceSlotoCards = dto.isAceSlotoCards;
            IsBakerySpecialIngredients = dto.isBakerySpecialIngredients;
            JackpotKind = dto.jackpotKind;
            UnlockLevel = dto.unlockLevel;
            IsClassicRoom = dto.isClassicRoom;
            JsonConfBonusByResource[ResourceId] = dto.isJsonConfBonus;
        }

        /// <summary>Whether the bonus game of the machine with these resources is played from its JSON config (the art
        /// engine's "BonusGameStarted"), as the machines list the server gave says (false for resources it did not list).</summary>
        public static bool IsJsonConfBonus(int resourceId) => JsonConfBonusByResource.TryGetValue(resourceId, out var isJsonConf) && isJsonConf;

        /// <summary>The id of the game's resources (its scene and art) and their version; the version the database holds.</summary>
        public int ResourceId { get; }

        /// <summary>The address of the game's icon.</summary>
        public string GameIconUrl { get; }

        public string ResourceVersion { get; }

        public string DbResourceVersion { get; }

        /// <summary>The game's resources come with the app.</summary>
        public bool IsEmbedded { get; }

        /// <summary>The game's scene is in the V3 format.</summary>
        public bool IsV3 { get; }

        public bool IsMaasMachine { get; }

        /// <summary>A machine run by the MFE slot host (065); the MFE offer sets it.</summary>
        public bool IsMfeSlot { get; set; }

        public bool IsSkuManiaSlot { get; }

        /// <summary>The sku-mania slot's asset.</summary>
        public int SkuManiaAssetId { get; }

        /// <summary>Where the download of the game's resources stands, and how far it is (0 to 1); the games
        /// repository's downloads set them (there are none here: resources are at hand).</summary>
        public global::RemoteResources.ProgressState ProgressState { get; set; }

        public float Progress { get; set; }

        public bool IsSocialLiftEnabled { get; }

        /// <summary>The game needs a newer app.</summary>
        public bool AppUpdateRequired { get; }

        public bool IsAceSlotoCards { get; }

        public bool IsBakerySpecialIngredients { get; }

        /// <summary>The kind of jackpot the game plays for; null when it has none.</summary>
        public BRITEVEX.Jackpot.API.Model.JackpotKind? JackpotKind { get; }

        public int GameId { get; }

        /// <summary>The player level that unlocks the game.</summary>
        public int UnlockLevel { get; }

        /// <summary>The game is one of the lobby's classic room.</summary>
        public bool IsClassicRoom { get; }

        /// <summary>Whether a player of the level may play the game.</summary>
        public bool IsUnlocked(int userLevel) => UnlockLevel <= userLevel;

        public string Name { get; }

        /// <summary>The list (machine type) the game came in.</summary>
        public string Type { get; }

        public bool IsAdventureRoom { get; }

        public bool IsEvteriaClub { get; }

        public bool IsLocked { get; }

        /// <summary>The badge type shown on the game's icon; null when it has none.</summary>
        public string Badge { get; set; }

        /// <summary>Whether the game's icon carries the SlotoHeroes label (the feature is active on the machine).</summary>
        public bool IsSlotoHeroes { get; set; }

        /// <summary>Whether the game is being launched from a lobby machine playlist.</summary>
        public bool IsPartOfMachinePlaylist { get; set; }

        /// <summary>Whether the game's icon is drawn in its Game Mania look (a wheel of stars prize sets it).</summary>
        public bool IsGameManiaEnabled { get; private set; }

        public void SetGameManiaState(bool enabled)
        {
            IsGameManiaEnabled = enabled;
            Refreshed?.Invoke();
        }

        /// <summary>Raised when the game's looks change (its Game Mania state); 125/Adventures' map station redraws on it.</summary>
        public event System.Action Refreshed;

        /// <summary>Where the game's latest launch came from; null before one sets it.</summary>
        public LaunchGameSource LaunchSource { get; set; }
    }
}
