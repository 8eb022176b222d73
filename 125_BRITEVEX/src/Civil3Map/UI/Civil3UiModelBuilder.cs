/*
 * Turns a progress map model into the view model for the Civil3 map screen. Build walks every
 * group and makes a boat entry through BuildBoatModel for each group keyed 1 to 4. It also builds
 * the guard entry from a GUARD item, then sets screen-wide flags from the map mode and actions.
 * Each boat's three items are reduced to flags, and the GetBoatState, GetContractsState and
 * GetSetSailState helpers turn those flags into state strings.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Civil3Map.UI.Models;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.Model;

namespace BRITEVEX.Civil3Map.UI
{
    public class Civil3UiModelBuilder
    {
        /// <summary>
        /// Groups keyed outside this inclusive range give no boat, though they can still supply the
        /// guard.
        /// </summary>
        private const int MinBoatIndex = 1;
        private const int MaxBoatIndex = 4;

        public Civil3UiModel Build(MapModel model)
        {
            var boats = new Dictionary<int, MapItemsUiModel>();
            GuardUiModel guardUi = null;
            
            foreach (var group in model.Groups)
            {
                if (group.Key >= MinBoatIndex && group.Key <= MaxBoatIndex)
                {
                    boats[group.Key] = BuildBoatModel(group.Value.Items, model.MapMode);
                }
                // The guard comes from the "GUARD" item of whichever group holds that key, so a
                // later matching group overwrites an earlier one, and with none the guard stays
                // null.
                if (group.Value.Items.ContainsKey("GUARD"))
                {
                    guardUi = BuildGuardModel(group.Value.Items["GUARD"], model.MapMode);
                }
            }

            // Collection mode enables the close button and disables PerlChooseEnabled; outside
            // Collection mode the reverse holds.
            var isCollectionMode = model.MapMode == MapMode.Collection;
            // Selling needs a mode other than Collection and at least one active action of type
            // SELL_COMMISSIONS; an empty action list gives false.
            var isSellCommEnabled = !isCollectionMode && model.Actions.Any(action => action.active && action.type == "SELL_COMMISSIONS");
            return new Civil3UiModel(!isCollectionMode, guardUi, boats, isCollectionMode, isSellCommEnabled);
        }
        
        /// <summary>
        /// Each boat group must hold BOAT, SET_SAIL and CONTRACTS items, because the dictionary
        /// indexer throws for a missing key.
        /// </summary>
        private MapItemsUiModel BuildBoatModel(Dictionary<string, MapItemDto> items, MapMode mapMode)
        {
            var isBoatIsBuild = items["BOAT"].level > 0;
            var isBoatProgress = items["BOAT"].status == "PROGRESS";
            var isCollectingFirstBoat = items["BOAT"].level == 0 && mapMode == MapMode.Collection;
            var isBoatEnabled = items["BOAT"].status == "PROGRESS" || isBoatIsBuild || isCollectingFirstBoat;

            var setSailLevel = items["SET_SAIL"].level;

            var isContractsCollected = items["CONTRACTS"].status == "PROGRESS" && 
                mapMode == MapMode.Collection;
            var isContractDisabled = items["CONTRACTS"].level >= items["CONTRACTS"].maxLevel &&
                mapMode == MapMode.Selection;
            // In Collection mode, a CONTRACTS item that is not in PROGRESS counts as done here,
            // and GetContractsState shows it as dis.
            var isContractsCollectedOrDisabled = isContractDisabled || (items["CONTRACTS"].status != "PROGRESS" && mapMode == MapMode.Collection);
            var isRequiredSailEnabled = setSailLevel > 0;
            var isSelectionMapMode = mapMode == MapMode.Selection;
            // Unlike the flag of the same name in Build, this one also needs SET_SAIL to be in
            // PROGRESS.
            var isCollectionMode = mapMode == MapMode.Collection && items["SET_SAIL"].status == "PROGRESS";


            var boatModel = GetBoatState(isBoatProgress, isBoatIsBuild, isCollectingFirstBoat);
            // Example: with the boat built in Selection mode and CONTRACTS below its maxLevel,
            // both later flags are false, giving up; at maxLevel the result is dis.
            var contractsModel = GetContractsState(isBoatIsBuild, isContractsCollected, isContractsCollectedOrDisabled);
            var setSailModel = GetSetSailState(isRequiredSailEnabled, isCollectionMode, isSelectionMapMode);

            // BoatEnabled receives the negation of isBoatEnabled, ContractsCount receives the
            // SET_SAIL level, and RequiredSailEnabled receives isContractDisabled.
            return new MapItemsUiModel(boatModel, !isBoatEnabled, contractsModel, setSailLevel, isContractDisabled,
                setSailModel);
        }

        private GuardUiModel BuildGuardModel(MapItemDto item, MapMode mapMode)
        {
            var isBoatIsBuild = item.level > 0;
            var isBoatProgress = item.status == "PROGRESS";
            var isSelectionMapMode = mapMode == MapMode.Selection;

            var guardState = isBoatIsBuild ? "guard" : isBoatProgress ? "load" : isSelectionMapMode ? "up" : "dis";
            // guardDisabled is false only in the up case: level 0 or less, not in PROGRESS, and in
            // Selection mode.
            var guardDisabled = isBoatIsBuild || isBoatProgress || !isSelectionMapMode;
            
            return new GuardUiModel(isBoatIsBuild, guardDisabled, guardState);
        }

        /// <summary>
        /// PROGRESS takes priority over level, so a boat being built animates; an unbuilt boat
        /// shows dis while the first boat is being collected and up otherwise.
        /// </summary>
        private string GetBoatState(bool isBoatProgress, bool isBoatIsBuild, bool isCollectingFirstBoat)
        {
            if (isBoatProgress)
                return "build_anim";
            if (!isBoatIsBuild)
                return isCollectingFirstBoat ? "dis" : "up";

            return "build_static";
        }

        private string GetContractsState(bool isBoatIsBuilt, bool isCollectingSetSail, bool isContractDisabled)
        {
            if (!isBoatIsBuilt)
                return "default";

            if (!isCollectingSetSail)
                return isContractDisabled ? "dis" : "up";
            return "load";
        }

        /// <summary>
        /// A SET_SAIL level of 0 or less gives default; otherwise the state is load while
        /// collecting, up in Selection mode and dis in any other mode.
        /// </summary>
        private string GetSetSailState(bool isContractsCollected, bool isCollectionMode, bool isSelectionMapMode)
        {
            if (!isContractsCollected)
                return "default";

            if (!isCollectionMode)
                return (isSelectionMapMode ? "up" : "dis");
            
            return "load";
        }
    }
}
