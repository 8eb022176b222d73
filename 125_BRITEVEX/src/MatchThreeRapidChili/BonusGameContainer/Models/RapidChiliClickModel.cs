/*
 * Holds the data for one click in the pick bonus: the chosen item, the items to show as won or
 * dimmed, and the win data, on top of the click state kept by the base model.
 * RapidChiliJackpotItem describes one pickable item by its id, its jackpot type index and a
 * selection flag.
 */
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Models
{
    public class RapidChiliClickModel : MiniGameClickModel
    {
        public RapidChiliJackpotItem SelectedItem;
        public List<RapidChiliJackpotItem> DimmedItems;
        public List<RapidChiliJackpotItem> WinItems;
        public List<RapidChiliJackpotItem> DimmedPickItems;
        public BonusGameWinDataDto WinData;

        /// <summary>
        /// The parameters take winItems before dimmedItems, which is the reverse of the field
        /// order, so callers that pass arguments by position must follow this signature.
        /// </summary>
        public RapidChiliClickModel(
            MiniGameClickState state,
            RapidChiliJackpotItem selectedItem,
            List<RapidChiliJackpotItem> winItems,
            List<RapidChiliJackpotItem> dimmedItems,
            List<RapidChiliJackpotItem> dimmedPickItems,
            BonusGameWinDataDto winData
        )
        : base(state)
        {
            SelectedItem = selectedItem;
            WinItems = winItems;
            DimmedItems = dimmedItems;
            DimmedPickItems = dimmedPickItems;
            WinData = winData;
        }
    }

    public class RapidChiliJackpotItem
    {
        public int ItemId;
        /// <summary>
        /// SmokinRapidBonusActionBuilder formats this index into the id of the jackpot panel win
        /// animation node.
        /// </summary>
        public int JackpotTypeIndex;
        public bool Selected;

        public RapidChiliJackpotItem(int itemId, int jackpotTypeIndex, bool selected)
        {
            ItemId = itemId;
            JackpotTypeIndex = jackpotTypeIndex;
            Selected = selected;
        }
    }
}
