/*
 * Collects the caller's chase bonuses whose chase has already ended and pairs each one with an
 * icon URL and product text for display. Execute starts one AddExpiredBonuses task per user bonus
 * and waits for all of them. Every task appends its result to one shared list, so the output order
 * follows completion order rather than input order. Each task first asks IsValid whether the bonus
 * belongs to a finished chase, and only then fetches the icon through GetImageUrl and the text
 * through GetSkuText in parallel. Cancellation at any stage drops the bonus, and cancellation seen
 * after all tasks finish discards the whole result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common.Time;
using BRITEVEX.Bonuses.API.Models.XHunt;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.UserBonuses.API.Model.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.UserBonuses.API.SkuModelConverter;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Api.Model;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Model;
using XLog;

namespace BRITEVEX.XHunt.Root.Command
{
    public class GetXHuntExpiredBonusesCommand : IGetXHuntExpiredBonusesCommand
    {
        private readonly IXHuntLoadChaseStateBriefCommand _loadChaseStateBriefCommand;
        private readonly IDateTimeService _timeService;
        private readonly IXHuntConfigProvider _configProvider;

        private readonly IDynamicAssetsService _assetsService;
        private readonly ISkuModelConverter _skuModelConverter;
        private readonly ISkuTextProvider _skuTextProvider;

        public GetXHuntExpiredBonusesCommand(
            IXHuntLoadChaseStateBriefCommand loadChaseStateBriefCommand,
            IDateTimeService timeService,
            IXHuntConfigProvider configProvider,
            IDynamicAssetsService assetsService,
            ISkuModelConverter skuModelConverter,
            ISkuTextProvider skuTextProvider)
        {
            _loadChaseStateBriefCommand = loadChaseStateBriefCommand;
            _timeService = timeService;
            _configProvider = configProvider;
            _assetsService = assetsService;
            _skuModelConverter = skuModelConverter;
            _skuTextProvider = skuTextProvider;
        }

        private readonly Logger Log = LogManager.Default.GetLogger(nameof(GetXHuntExpiredBonusesCommand));

        public async Task<XHuntExpiredBonuses> Execute(IXHuntBonusesContext context)
        {
            // A null context or a null bonus list yields null rather than an empty result, so
            // callers must handle null.
            if (context?.UserBonuses == null)
            {
                return null;
            }

            var expiredBonuses = new List<XHuntUserBonusInfo>();
            var tasks = new List<Task>();

            foreach (var userBonus in context.UserBonuses)
            {
                tasks.Add(AddExpiredBonuses(userBonus, context.Token, expiredBonuses));
            }

            await Task.WhenAll(tasks);
            // Checked after WhenAll because each task returns quietly on cancellation; without
            // this check a partly filled list would be returned as if it were complete.
            if (context.Token.IsCancellationRequested)
            {
                return null;
            }

            return new XHuntExpiredBonuses(expiredBonuses);
        }

        /// <summary>
        /// Adds the bonus to the shared list only if it is an expired chase bonus with a non-empty
        /// icon URL; missing text is replaced by a placeholder instead of dropping the bonus.
        /// </summary>
        private async Task AddExpiredBonuses(UserBonus userBonus, CancellationToken stopToken,
            List<XHuntUserBonusInfo> expiredBonuses)
        {
            var isValidTask = IsValid(userBonus, stopToken);
            await isValidTask;
            if (stopToken.IsCancellationRequested)
            {
                return;
            }

            var isValid = isValidTask.Result;
            if (!isValid)
            {
                return;
            }

            // Both lookups are started before either is awaited, so the asset request and the text
            // request run concurrently.
            var imageUrlTask = GetImageUrl(userBonus, stopToken);
            var skuTextTask = GetSkuText(userBonus, stopToken);

            await Task.WhenAll(imageUrlTask, skuTextTask);
            if (stopToken.IsCancellationRequested)
            {
                return;
            }

            var imageUrl = imageUrlTask.Result;
            var skuText = skuTextTask.Result;

            // Without an icon the entry is skipped entirely, whereas missing text only falls back
            // to the placeholder below.
            if (imageUrl.IsNullOrEmpty())
            {
                return;
            }

            if (skuText.IsNullOrEmpty())
            {
                skuText = "Sku loading failed";
            }

            var bonus = new XHuntUserBonusInfo(userBonus, imageUrl, skuText);
            expiredBonuses.Add(bonus);
        }

        /// <summary>
        /// True only for an XHuntChase bonus with readable bonus info whose chase state loads
        /// (without a forced refresh) and whose end time is not in the future. Example: with
        /// EndTime 12:00 and UtcNow 12:00 the bonus counts as expired, because the comparison is
        /// inclusive.
        /// </summary>
        private async Task<bool> IsValid(UserBonus userBonus, CancellationToken stopToken)
        {
            if (userBonus.BonusType != BRITEVEX.Bonuses.API.Models.BonusTypeId.XHuntChase)
            {
                return false;
            }

            var xHuntBonusInfo = userBonus.GetBonusInfo<XHuntBonusInfo>();
            if (xHuntBonusInfo == null)
            {
                Log.Error("Can't get XHuntBonusInfo");
                return false;
            }

            var state = await _loadChaseStateBriefCommand.Execute(xHuntBonusInfo.chaseId, false, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            return state != null && _timeService.UtcNow() >= state.EndTime;
        }

        /// <summary>
        /// Repeats the type and bonus-info checks from IsValid so it stands on its own; the icon is
        /// the "hunt_icon" media asset of the chase's configured asset id, read through the cache.
        /// </summary>
        private async Task<string> GetImageUrl(UserBonus userBonus, CancellationToken stopToken)
        {
            if (userBonus.BonusType != BRITEVEX.Bonuses.API.Models.BonusTypeId.XHuntChase)
            {
                return null;
            }

            var xHuntBonusInfo = userBonus.GetBonusInfo<XHuntBonusInfo>();
            if (xHuntBonusInfo == null)
            {
                Log.Error("Can't get XHuntBonusInfo");
                return null;
            }

            var assetId = _configProvider.GetAssetId(xHuntBonusInfo.chaseId);
            var url = await _assetsService.GetMediaUrlAssetWithCache(assetId, "hunt_icon", stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return null;
            }

            return url;
        }

        /// <summary>
        /// Uses only the first SKU unit; a bonus with none gets an empty string, which the caller
        /// turns into the placeholder.
        /// </summary>
        private async Task<string> GetSkuText(UserBonus userBonus, CancellationToken stopToken)
        {
            var skuUnit = userBonus.SkuUnits.FirstOrDefault();
            if (skuUnit == null)
            {
                Log.Error("Can't get skuUnit");
                return string.Empty;
            }

            var skuModel = _skuModelConverter.Convert(skuUnit);
            // The text provider is prepared for this single model before GetText is asked for it.
            await _skuTextProvider.Setup(new[] { skuModel }, token: stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return string.Empty;
            }

            // A GetText failure is logged with the SKU id and turned into an empty string, so one
            // bad SKU does not fault the whole batch; exceptions from Setup are not caught here.
            try
            {
                return _skuTextProvider.GetText(skuModel);
            }
            catch (System.Exception ex)
            {
                Log.Fatal("Unsupported Sku " + skuModel.SkuId, ex);
                return string.Empty;
            }
        }
    }
}
