/*
 * Turns completed-album keys into AlbumCompletedInfo records for display.
 * BuildAlbumCompletionInfos walks the keys in order and calls CreateAlbumCompletedInfo for each.
 * That method checks the reward, awaits the cover URL, then gathers coins, SKU rewards and the
 * shiny flag. Each helper asks VerifyBonusRestrictions on its own whether rewards come from a
 * completion bonus or from the plain album reward provider. The verify, coins and SKU steps
 * therefore agree only while that check gives the same answer for an album.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SkuHandler.API.Extension;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Factory
{
    internal class AlbumCompletedInfoFactory : IAlbumCompletedInfoFactory
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AlbumCompletedInfoFactory");
        private readonly ISlotoCardsCompletionVerification _completionVerification;

        private readonly IAlbumRewardProvider _albumRewardProvider;
        private readonly IAlbumCompletionBonusService _completionBonusService;
        private readonly IAlbumDynamicAssetsProvider _assetsProvider;

        public AlbumCompletedInfoFactory(ISlotoCardsCompletionVerification completionVerification,
                                         IAlbumRewardProvider albumRewardProvider,
                                         IAlbumCompletionBonusService completionBonusService,
                                         IAlbumDynamicAssetsProvider assetsProvider)
        {
            _completionVerification = completionVerification;

            _albumRewardProvider = albumRewardProvider;
            _completionBonusService = completionBonusService;
            _assetsProvider = assetsProvider;
        }

        /// <summary>
        /// Keys must be non-null; the loading interactor only gets here after its parameters check.
        /// Albums whose info cannot be built are logged and dropped, so the result can be shorter
        /// than the input: for example, three keys with one unverified reward give two infos.
        /// </summary>
        public async Task<AlbumCompletedInfo[]> BuildAlbumCompletionInfos(AlbumCompletedKeyInfo[] albumCompletedKeys, ShinyInfo shinyInfo, CancellationToken stopToken)
        {
            List<AlbumCompletedInfo> albumCompletions = new List<AlbumCompletedInfo>();
            foreach (var albumCompletedKey in albumCompletedKeys)
            {
                AlbumCompletedInfo completion = await CreateAlbumCompletedInfo(albumCompletedKey, shinyInfo, stopToken);
                // Cancellation discards all partial results and yields null rather than an empty
                // array; the interactor tests the same token right after, so that null is never
                // handed on.
                if (stopToken.IsCancellationRequested)
                {
                    return null;
                }

                if (completion == null)
                {
                    Log.Warn($"Album completion info did not build for {albumCompletedKey.AlbumId} album in {albumCompletedKey.Iteration} iteration."); 
                    continue;
                }

                albumCompletions.Add(completion);
            }

            return albumCompletions.ToArray();
        }
        
        /// <summary>
        /// Returns null when a restricted album has no matching bonus or when cancellation hits
        /// during the cover URL fetch.
        /// </summary>
        public async Task<AlbumCompletedInfo> CreateAlbumCompletedInfo(AlbumCompletedKeyInfo key, ShinyInfo shinyInfo, CancellationToken stopToken)
        {
            int albumId = key.AlbumId;
            int iteration = key.Iteration;
            if (!VerifyReward(albumId, iteration))
            {
                return null;
            }
            
            string coverUrl = await _assetsProvider.GetAlbumCoverUrl(key.AlbumId, key.Iteration, false);
            if (stopToken.IsCancellationRequested)
            {
                return null;
            }

            double coinsReward = GetSetCoinsReward(albumId, iteration);
            SkuModel[] skuUnits = GetSkuRewards(albumId, iteration);
            bool isShiny = IsAlbumShiny(albumId, shinyInfo);

            return new AlbumCompletedInfo(albumId, iteration, coverUrl, isShiny, coinsReward, skuUnits);
        }

        /// <summary>
        /// When no shiny info was supplied, the album counts as not shiny.
        /// </summary>
        private bool IsAlbumShiny(int albumId, ShinyInfo shinyInfo)
        {
            if (shinyInfo == null)
            {
                return false;
            }

            return shinyInfo.AlbumsInfo.ContainsShiny(albumId);
        }

        /// <summary>
        /// Only restricted albums need a bonus for the exact album and iteration; unrestricted
        /// albums always pass. For example, a restricted album 5 in iteration 2 with no bonus for
        /// that pair is logged and skipped.
        /// </summary>
        private bool VerifyReward(int albumId, int iteration)
        {
            if (_completionVerification.VerifyBonusRestrictions(albumId))
            {
                bool hasBonus = _completionBonusService.HasBonus(albumId, iteration);
                if (!hasBonus)
                {
                    Log.Warn($"The bonus is missing for {albumId} album in {iteration} iteration.");
                }
                
                return hasBonus;
            }
            
            return true;
        }
        
        /// <summary>
        /// Restricted albums read the coin amount out of their bonus SKU units by the fixed SKU id
        /// passed here; others use the provider's per-album coin reward, which ignores the
        /// iteration.
        /// </summary>
        private double GetSetCoinsReward(int albumId, int iteration)
        {
            if (_completionVerification.VerifyBonusRestrictions(albumId))
            {
                return _completionBonusService.GetBonusSkuUnits(albumId, iteration).GetSkuAmount("0");
            }
            else
            {
                return _albumRewardProvider.GetAlbumCoinsReward(albumId);    
            }
        }

        /// <summary>
        /// Null for unrestricted albums, so SkuUnits on the resulting info may be null.
        /// </summary>
        private SkuModel[] GetSkuRewards(int albumId, int iteration)
        {
            if (_completionVerification.VerifyBonusRestrictions(albumId))
            {
                return _completionBonusService.GetBonusSkuUnits(albumId, iteration);
            }

            return null;
        }
    }
}
