/*
 * Turns the minigame service responses into the picker's models by parsing the JSON held in the
 * info field of the first wedge or the first reward.
 */
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Model;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Builders
{
    public class CasinoBonusPickerDataBuilder : IMinigameDataBuilder<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, CasinoBonusPickerStartModel, CasinoBonusPickerClickModel>
    {
        /// <summary>
        /// Reads the first element of each array in clientInfo. averageBet is converted with the
        /// invariant culture, so "1.5" reads as 1.5 whatever the locale, while textId and
        /// chipsAmount use int.Parse with the current culture. An empty wedge list or array makes
        /// First throw.
        /// </summary>
        public CasinoBonusPickerStartModel BuildStartDto(MiniGameServiceApiPreviewDto response)
        {
            string str = response.wedges.First().info.ToString();
            CasinoBonusClientInfoDto.CasinoBonusStartMiniGameDto data = JsonConvert.DeserializeObject<CasinoBonusClientInfoDto>(str).clientInfo;
            double averageBet = Convert.ToDouble(data.averageBet.First(), CultureInfo.InvariantCulture);
            return new CasinoBonusPickerStartModel(MiniGameStartState.Ready, averageBet, int.Parse(data.textId.First()), int.Parse(data.chipsAmount.First()));
        }

        /// <summary>
        /// The text id is carried over from the start model rather than from the play response. The
        /// wedge id comes from the response, and the SKU id comes from the first reward's JSON.
        /// </summary>
        public CasinoBonusPickerClickModel BuildClickDto(MiniGameServiceApiPlayDto response, CasinoBonusPickerStartModel startDto)
        {
            var str = response.rewards.First().info.ToString();
            var data = JsonConvert.DeserializeObject<CasinoBonusRewardInfoDto>(str);

            return new CasinoBonusPickerClickModel(MiniGameClickState.Answered, startDto.TextId, response.wedgeId, data.skuId);
        }
    }
}
