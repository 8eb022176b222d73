/*
 * Both reads turn a failure into an empty result instead of throwing. GetCashbackStatus converts
 * each status item through ToModel. CashbackStatusService also uses ToModel for pushed statuses,
 * so pulled and pushed statuses are converted alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Cashback.API;
using BRITEVEX.Cashback.API.Model;
using BRITEVEX.Cashback.Model.Dto;
using XLog;

namespace BRITEVEX.Cashback.Service
{
    /// <summary>
    /// The cashback panel's data from the cashback server: the balances, and the statuses of the cashbacks for a game
    /// (those for every machine and those whose machines include the game; game 0 takes them all), one a kind, with
    /// the panel type the server names. A failed call gives no balances, or CashbackStatusesModel.Empty.
    /// </summary>
    public class CashbackDataService : ICashbackDataService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CashbackDataService));

        private readonly ICashbackApi _cashbackApi;

        public CashbackDataService(ICashbackApi cashbackApi)
        {
            _cashbackApi = cashbackApi;
        }

        public async Task<CashbackDataDto> GetCashbackData()
        {
            try
            {
                // A null answer also becomes an empty DTO, whose balances field is null.
                return await _cashbackApi.GetCashbackData() ?? new CashbackDataDto();
            }
            catch (Exception e)
            {
                Log.Warn($"Cashback balances not read: {e.Message}");
                return new CashbackDataDto();
            }
        }

        public async Task<CashbackStatusesModel> GetCashbackStatus(int gameId)
        {
            CashbackStatusDto status;
            try
            {
                status = await _cashbackApi.GetCashbackStatus();
            }
            catch (Exception e)
            {
                Log.Warn($"Cashback status not read: {e.Message}");
                return CashbackStatusesModel.Empty;
            }
            if (status == null)
                return CashbackStatusesModel.Empty;

            // Enum.TryParse is case-sensitive here and also accepts numeric strings; a null or
            // unmatched name gives Unknown.
            var panelType = Enum.TryParse(status.panelType, out CashbackPanelType type) ? type : CashbackPanelType.Unknown;
            var statuses = new Dictionary<CashbackType, CashbackStatusItemModel>();
            // A null list counts as empty, and null items are skipped before IsForGame runs.
            foreach (var item in (status.statuses ?? new CashbackStatusItemDto[0]).Where(i => i != null && IsForGame(i, gameId)))
            {
                var model = ToModel(item);
                // The first item of a kind wins: with two items of one kind, the later one is
                // dropped. All unparsed kinds share Unknown, so only the first of them is kept.
                if (!statuses.ContainsKey(model.Type))
                    statuses.Add(model.Type, model);
            }
            return new CashbackStatusesModel(panelType, statuses);
        }

        /// <summary>
        /// Example: game 12 with machines [3, 12] matches, and with [3] it does not; null or empty
        /// machines match every game.
        /// </summary>
        private static bool IsForGame(CashbackStatusItemDto item, int gameId) =>
            gameId == 0 || item.machines == null || item.machines.Length == 0 || item.machines.Contains(gameId);

        /// <summary>
        /// Null strings become empty strings and null machines an empty array, so the model holds
        /// no nulls from these fields.
        /// </summary>
        public static CashbackStatusItemModel ToModel(CashbackStatusItemDto item)
        {
            var type = Enum.TryParse(item.type, out CashbackType cashbackType) ? cashbackType : CashbackType.Unknown;
            var regularType = Enum.TryParse(item.regularType, out RegularCashbackTypes regular) ? regular : RegularCashbackTypes.Unknown;
            return new CashbackStatusItemModel(type, item.available, regularType, item.duration, item.message ?? string.Empty,
                item.expireIn, item.machines ?? new int[0], item.totalCapacity, item.capacitiesTillNow, item.balance,
                item.bundleId ?? string.Empty, item.remainingCashbacks, new CashbackInfoModel(item.cardsCount));
        }
    }
}
