using Newtonsoft.Json;

namespace BRITEVEX.Games.API.Model
{
    /// <summary>A machine (slot) as the machines service lists it; the locale is the client's, set when it is built.</summary>
    public class MachineDto
    {
        public int id;
        public string name;
        /// <summary>The address of the machine's icon.</summary>
        public string gameIconUrl;
        public string resourceVersion;
        public bool isAdventureRoom;
        public bool isEvteriaClub;
        public bool isLocked;
        /// <summary>The id of the machine's resources (its scene and art), and the version the database holds of them.</summary>
        public int resourceId;
        public string dbResourceVersion;
        /// <summary>The machine's resources come with the app; the V3 scene format.</summary>
        public bool isEmbedded;
        public bool isV3;
        public bool isMaasMachine;
        public bool isMfeSlot;
        public bool isSkuManiaSlot;
        /// <summary>The sku-mania slot's asset (2: the shiny loot machine, as 125/Saga reads it).</summary>
        public int skuManiaAssetId;
        public bool isSocialLiftEnabled;
        public bool appUpdateRequired;
        public bool isAceSlotoCards;
        public bool isBakerySpecialIngredients;
        public BRITEVEX.Jackpot.API.Model.JackpotKind? jackpotKind;
        /// <summary>The player level that unlocks the machine (0: open from the start).</summary>
        public int unlockLevel;
        /// <summary>The machine is one of the lobby's classic room.</summary>
        public bool isClassicRoom;
        /// <summary>The machine's bonus game is played from its JSON config (the art engine), not as a mini game.</summary>
        public bool isJsonConfBonus;

        [JsonIgnore]
        public string Locale { get; set; }
    }
}
