/*
 * Converts mini-game service responses into picker models. Each wedge carries an info object whose
 * string form is JSON. ExtractItem reads the first free-spins amount and mode out of that JSON, so
 * {"clientInfo":{"FsAmounts":["10","20"],"FsModes":["1"]}} gives amount 10 and mode 1. An empty
 * array makes First throw, and a non-numeric entry makes int.Parse throw.
 */
using Newtonsoft.Json;
using OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Model;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MiniGameService.API.Model.Dto;
using System.Linq;

namespace OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Builders
{
    public class TimeCashFreeSpinsPickerDataBuilder : IMinigameDataBuilder<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto,
        TimeCashFreeSpinsPickerStartModel, TimeCashFreeSpinsPickerClickModel>
    {
        public TimeCashFreeSpinsPickerStartModel BuildStartDto(MiniGameServiceApiPreviewDto response)
        {
            TimeCashFreeSpinsPickerItemInfo[] items = response.wedges
                .Select(w => ExtractItem(w.info, w.wedgeId)).ToArray();
            return new TimeCashFreeSpinsPickerStartModel(
                BRITEVEX.MinigameCore.Dto.MiniGameStartState.PickMandatory1, items);
        }

        public TimeCashFreeSpinsPickerClickModel BuildClickDto(MiniGameServiceApiPlayDto response,
            TimeCashFreeSpinsPickerStartModel startDto)
        {
            TimeCashFreeSpinsPickerItemInfo winItem = ExtractItem(response.info, response.wedgeId);
            // Every start item whose WedgeId differs from the winner's is dimmed. Items that share
            // the winner's id are all left out.
            TimeCashFreeSpinsPickerItemInfo[] dimmedItems = startDto.TimeCashFreeSpinsPickerItems
                .Where(i => i.WedgeId != winItem.WedgeId).ToArray();

            return new TimeCashFreeSpinsPickerClickModel(BRITEVEX.MinigameCore.Dto.MiniGameClickState.Pick, winItem, dimmedItems);
        }

        private static TimeCashFreeSpinsPickerItemInfo ExtractItem(object info, int wedgeId)
        {
            TimeCashStartFreeSpinsClientInfoDto.ItemFreeSpinsDto clientInfo =
                JsonConvert.DeserializeObject<TimeCashStartFreeSpinsClientInfoDto>(info.ToString()).clientInfo;
            return new TimeCashFreeSpinsPickerItemInfo(wedgeId,
                int.Parse(clientInfo.FsAmounts.First()), int.Parse(clientInfo.FsModes.First()));
        }
    }
}
