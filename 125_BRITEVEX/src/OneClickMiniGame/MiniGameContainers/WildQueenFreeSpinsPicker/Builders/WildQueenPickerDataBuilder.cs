/*
 * Turns mini-game service responses into the picker's start and click models. Each preview wedge,
 * and the played wedge, carries JSON info whose clientInfo object is parsed twice: first through
 * an anonymous wrapper, then as a map of string arrays that RetrieveItemData reads. On a click,
 * the free-spin count comes from the first reward. For the random wedge, an fsMode index is also
 * read, and it picks which multiplier string is shown.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Model;
using BRITEVEX.MiniGameService.API.Model.Dto;

namespace OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Builders
{
    public class WildQueenPickerDataBuilder : IMinigameDataBuilder<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto,
        WildQueenPickerStartModel, WildQueenPickerClickModel>
    {
        public WildQueenPickerStartModel BuildStartDto(MiniGameServiceApiPreviewDto response)
        {
            // Keeps the service's wedge order. The action builder reads entry RandomItemId of this
            // array as the random item.
            var itemDataArray = new ItemFreeSpinsData[response.wedges.Length];

            for (var i = 0; i < response.wedges.Length; i++)
            {
                var infoBody = new {clientInfo = new object()};
                // clientInfo is first taken as a raw object and turned back into JSON text with
                // ToString, so its body can then be read as Dictionary<string, string[]>.
                var infoDto = JsonConvert.DeserializeAnonymousType(response.wedges[i].info.ToString(), infoBody);    
                var itemData = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(infoDto.clientInfo.ToString());
                
                itemDataArray[i] = RetrieveItemData(itemData);
            }
            
            return new WildQueenPickerStartModel(MiniGameStartState.Success, itemDataArray);
        }

        public WildQueenPickerClickModel BuildClickDto(MiniGameServiceApiPlayDto response, WildQueenPickerStartModel startDto)
        {
            // Non-random wedges keep mode 0 and so show their first multiplier.
            var fsMode = 0;
            var rewardBody = new {skuValue = 0};            
            var rewardDto = JsonConvert.DeserializeAnonymousType(response.rewards[0].info.ToString(), rewardBody);
            var itemFsCount = rewardDto.skuValue;
            if (response.wedgeId == WildQueenPickerConstants.RandomItemId)
            {
                var rawWinDataBody = new { skuData = new object() };
                var rawWinData = JsonConvert.DeserializeAnonymousType(response.rewards[0].info.ToString(), rawWinDataBody);
                var fsModeInfo = JsonConvert.DeserializeObject<Dictionary<string, double>>(rawWinData.skuData.ToString());
                // fsMode is parsed as a double and truncated to an index. For example, 2.0 becomes
                // 2 and selects FsMultipliers[2]. A missing fsMode key throws
                // KeyNotFoundException.
                fsMode = (int)fsModeInfo["fsMode"];
            }
            var itemBody = new { clientInfo = new object() };
            // The multipliers come from the played wedge's own info in this response, not from
            // startDto.
            var itemDto = JsonConvert.DeserializeAnonymousType(response.info.ToString(), itemBody);    
            var itemData = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(itemDto.clientInfo.ToString());
            var defaultData = RetrieveItemData(itemData);

            var titleTxt = response.wedgeId == WildQueenPickerConstants.RandomItemId ? WildQueenPickerConstants.MysteryTitleText : WildQueenPickerConstants.SimpleTitleText;
            var soundId = response.wedgeId == WildQueenPickerConstants.RandomItemId ? WildQueenPickerConstants.MysterySoundId : WildQueenPickerConstants.SimpleSoundId;

            var multiplierTxt = defaultData.FsMultipliers[fsMode];
            // The action builder dispatches this map unchanged as the OneClickMiniGameResultInfo
            // event payload.
            var choiceData = new Dictionary<string, object>
            {
                {"txt_multiplier", multiplierTxt},
                {"txt_title", titleTxt},
                {"soundId", soundId}
            };
            
            return new WildQueenPickerClickModel(MiniGameClickState.Completed, response.wedgeId, itemFsCount, defaultData.FsMultipliers[fsMode], 
                choiceData);
        }

        /// <summary>
        /// All three keys must be present, because the dictionary indexer throws
        /// KeyNotFoundException for a missing one.
        /// </summary>
        private ItemFreeSpinsData RetrieveItemData(Dictionary<string, string[]> source)
        {
            return new ItemFreeSpinsData
            {
                FsAmounts = source["fsAmounts"],
                FsModes = source["fsModes"],
                FsMultipliers = source["fsMultipliers"]
            };
        }
    }
}
