/*
 * Plain data classes with public fields and no logic. SlotoBossDto is the top-level game state,
 * holding arrays of MultiplierInfoDto, PlayerInfoDto and SlotoBossBoosterDto, and each player
 * carries its own ItemInfoDto; the lowercase field names are kept as they stand.
 */
using System.Collections.Generic;
using SF.Common.Dto;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Dtos
{
    public class ItemInfoDto : IDto
    {
        public int id;

        public double multiplier;

        public int multiplierId;

        public int levelId;
    }
    public class MultiplierInfoDto : IDto
    {
        public int id;

        public double value;

        public bool active;
    }
    public class PlayerInfoDto :IDto
    {
        public int slotId;

        public string userId;

        public bool current;

        public bool next;

        public ItemInfoDto itemInfo;

        public string userName;

        /// <summary>
        /// Nullable, so a player may have no character id at all, unlike the other int fields,
        /// which default to 0.
        /// </summary>
        public int? characterId;

        public string avatarImageCustom;

        public string photoUrl;

        public bool finishedGame;

        public bool offered;

        public double multiplier;

        public int offeredLevelId;
    }
    public class SlotoBossBoosterDto : IDto
    {
        public int itemId;

        public string type;

        public bool applied;
    }
    public class SlotoBossDto : IDto
    {
        public int roundId;

        public bool levelStarted;

        public bool offerRound;

        public MultiplierInfoDto[] multiplierInfos;

        public MultiplierInfoDto[] modifiedMultiplierInfos;

        public int firstPickedId;

        public int picksLeft;

        public int offer;

        public int level;

        /// <summary>
        /// A plain string-to-string map; nothing here gives its keys or values any meaning.
        /// </summary>
        public Dictionary<string, string> team;

        public bool gameOver;

        public string uid;

        public PlayerInfoDto[] players;

        public ItemInfoDto[] selectedItems;

        public int wait;

        public bool autoClick;

        public int[] offerHistory;

        /// <summary>
        /// Both timestamps are doubles, so fractional values are kept.
        /// </summary>
        public double timerStartedTs;

        public double eventTs;

        public int keepMultiplier;

        public int tradeMultiplier;
        
        public SlotoBossBoosterDto[] boosters;
        
        /// <summary>
        /// A single string, separate from the applied flag on each entry in boosters.
        /// </summary>
        public string boosterApplied;
    }
}
