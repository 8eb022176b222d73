/*
 * Turns loaded set states into SetCompletionInfo objects, one per set that passes VerifyReward.
 * Albums under bonus restrictions need a matching set-completion bonus; other albums always pass.
 * The same restriction test picks the reward source. For restricted albums, coins are the amount
 * of SKU "0" in the bonus units and the extra rewards are every other unit. For other albums,
 * coins come from the album reward provider and there are no extra rewards. Name, images and
 * branding come from the set config, and the shiny flag comes from ShinyInfo.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SkuHandler.API.Extension;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Service;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Model;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common
{
    internal class SetCompletionInfoFactory : ISetCompletionInfoFactory
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionInfoFactory));

        private readonly ISlotoCardsCompletionVerification _completionVerification;
        private readonly IAlbumRewardProvider _albumRewardProvider;
        private readonly ISetCompletionBonusService _setCompletionBonusService;

        public SetCompletionInfoFactory(ISlotoCardsCompletionVerification completionVerification,
            IAlbumRewardProvider albumRewardProvider, ISetCompletionBonusService setCompletionBonusService)
        {
            _completionVerification = completionVerification;
            _albumRewardProvider = albumRewardProvider;
            _setCompletionBonusService = setCompletionBonusService;
        }

        /// <summary>
        /// Sets that fail to build are logged and left out, so the array can be shorter than the
        /// input and holds no null entries.
        /// </summary>
        public SetCompletionInfo[] BuildSetCompletionInfos(IEnumerable<SetCompletionStateLoadingResult> setStateLoadingResults, ShinyInfo shinyInfo)
        {
            var resultList = new List<SetCompletionInfo>();
            foreach (var setState in setStateLoadingResults)
            {
                var setCompletionInfo = CreateSetCompletionInfo(setState.Key, setState.SetState, shinyInfo);
                if (setCompletionInfo == null)
                {
                    Log.Warn($"Set completion info did not build for {setState.Key.SetId} set in {setState.Key.AlbumId} album in {setState.Key.Iteration} iteration.");
                    continue;
                }
                resultList.Add(setCompletionInfo);
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// Returns null only when the reward check fails; setState and its Config are read without
        /// null checks.
        /// </summary>
        public SetCompletionInfo CreateSetCompletionInfo(Api.Context.SetCompletionKeyInfo key, SetState setState, ShinyInfo shinyInfo)
        {
            var albumId = key.AlbumId;
            var setId = key.SetId;
            var iteration = key.Iteration;

            if (!VerifyReward(albumId, setId, iteration))
            {
                return null;
            }

            var coinsReward = GetSetCoinsReward(albumId, setId, iteration);
            var skuReward = GetSkuRewards(albumId, setId, iteration);
            // The bonus id is fetched for every album, restricted or not, and stored as returned
            // for later collection.
            var bonusId = _setCompletionBonusService.GetSetCompletionBonusId(albumId, setId, iteration);

            var name = setState.Config.Name;
            var logoUrl = setState.Config.ImageUrl;
            var extraRewardImage = setState.Config.ExtraRewardImage;

            var isShiny = IsSetShiny(albumId, setId, shinyInfo);
            var branded = setState.Config.Branded;

            return new SetCompletionInfo(albumId, setId, iteration, name, logoUrl, extraRewardImage, isShiny,
                coinsReward, bonusId, skuReward, branded);
        }

        /// <summary>
        /// No ShinyInfo means not shiny. Otherwise the album id is looked up first as a shiny album
        /// id, then as a regular one. The set counts as shiny only when the found album's shiny set
        /// map exists and contains the set id.
        /// </summary>
        private bool IsSetShiny(int albumId, int setId, ShinyInfo shinyInfo)
        {
            if (shinyInfo == null)
            {
                return false;
            }
            var shinyAlbumInfo = shinyInfo.AlbumsInfo;
            if (shinyAlbumInfo.TryGetByShinyId(albumId, out var info))
            {
                return info.ShinySetsMap != null && info.ShinySetsMap.ContainsShiny(setId);
            }
            if (shinyAlbumInfo.TryGetByRegularId(albumId, out info))
            {
                return info.ShinySetsMap != null && info.ShinySetsMap.ContainsShiny(setId);
            }
            return false;
        }

        /// <summary>
        /// A missing bonus on a restricted album is logged here, and the caller drops that set.
        /// </summary>
        private bool VerifyReward(int albumId, int setId, int iteration)
        {
            if (_completionVerification.VerifyBonusRestrictions(albumId))
            {
                var hasBonus = _setCompletionBonusService.HasBonus(albumId, setId, iteration);
                if (!hasBonus)
                {
                    Log.Warn($"The bonus is missing for {setId} set in {albumId} album in {iteration} iteration.");
                }
                return hasBonus;
            }
            return true;
        }

        /// <summary>
        /// For restricted albums, e.g. bonus units with SKU ids "0" and "12" give the amount held
        /// under "0" as coins, while "12" goes to the extra rewards instead.
        /// </summary>
        private double GetSetCoinsReward(int albumId, int setId, int iteration)
        {
            if (_completionVerification.VerifyBonusRestrictions(albumId))
            {
                const string coinsSkuId = "0";
                return _setCompletionBonusService.GetBonusSkuUnits(albumId, setId, iteration).GetSkuAmount(coinsSkuId);
            }
            return _albumRewardProvider.GetSetCoinsReward(albumId, setId);
        }

        /// <summary>
        /// Returns null for unrestricted albums or bonuses without units. Otherwise it keeps every
        /// unit except SKU "0", which gives an empty array when the bonus holds only coins.
        /// </summary>
        private SkuModel[] GetSkuRewards(int albumId, int setId, int iteration)
        {
            if (_completionVerification.VerifyBonusRestrictions(albumId))
            {
                const string coinsSkuId = "0";
                var skusUnits = _setCompletionBonusService.GetBonusSkuUnits(albumId, setId, iteration);
                if (skusUnits == null || skusUnits.Length == 0)
                {
                    return null;
                }
                return skusUnits.Where(x => x.SkuId != coinsSkuId).ToArray();
            }
            return null;
        }
    }
}
