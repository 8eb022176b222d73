/*
 * Reads the average total bet out of chips raw data and passes it to the average-total-bet
 * controller. SetConfig stores the chips key from the config and asks the chips service to prepare
 * it. Each OnGetChipsRawData event then looks that key up and forwards the number. SetConfig must
 * run before the first event, because the lookup uses the key it stores.
 */
using EventBus;
using EventBus.Extensions;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.Chips.Api.Model;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.PetBook.BookComponents
{
    public class AverageTotalBetFromChipsBookComponent : BookComponentBase<AverageTotalBetFromChipsConfig>, IAverageTotalBetProvider
    {
        private readonly IAverageTotalBetController _averageTotalBetController;
        private readonly IPetBookChipsService _petBookChipsService;

        private string _averageBetKey;

        public AverageTotalBetFromChipsBookComponent(IAverageTotalBetController averageTotalBetController, IPetBookChipsService petBookChipsService)
        {
            _averageTotalBetController = averageTotalBetController;
            _petBookChipsService = petBookChipsService;

            _petBookChipsService.OnGetChipsRawData += UpdateAverageTotalBet;
        }

        public override void SetConfig(AverageTotalBetFromChipsConfig config)
        {
            _averageBetKey = config.AverageBetKey;

            // The key is stored and registered with the chips service before the base config is
            // applied.
            _petBookChipsService.PrepareChipsKeys(new[] { _averageBetKey });

            base.SetConfig(config);
        }

        private void UpdateAverageTotalBet(ChipsRawDataDto chipsRawDataDto, bool applyLater)
        {
            // A missing key yields 0 rather than keeping the previous value. For example, data
            // without the key resets the displayed bet to 0.
            double averageTotalBet = 0;

            if (chipsRawDataDto.Data.ContainsKey(_averageBetKey))
            {
                averageTotalBet = System.Convert.ToDouble(chipsRawDataDto.Data[_averageBetKey]);
            }

            _averageTotalBetController.SetAverageTotalBet(averageTotalBet);
        }

        protected override void OnDispose()
        {
            _petBookChipsService.OnGetChipsRawData -= UpdateAverageTotalBet;
        }
    }
}
