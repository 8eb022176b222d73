/*
 * Builds the tournament banner models for one clan from three sources: the clan's tournament short
 * infos, its cached clan model, and each tournament's text assets. Provide starts the tournament
 * and clan requests together and waits for both. It then hands them to
 * CreateTournamentBannerModels, which fetches assets one tournament at a time through
 * GetTournamentAssets and reads fields with GetAsset. Every failure or cancellation path returns
 * an empty array rather than null, so callers can iterate the result without checks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Dev;
using Monosyne.Ext;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.ClansTournaments.ClanBanner.Model;
using BRITEVEX.ClansTournaments.Common.Config;
using BRITEVEX.ClansTournaments.Common.Service;
using BRITEVEX.DynamicAssets.API;


namespace BRITEVEX.ClansTournaments.ClanBanner.Provider
{
    public class ClanTournamentBannerModelProvider : IClanTournamentBannerModelProvider
    {
        private readonly IClansService _clansService;
        private readonly IClansTournamentsShortInfoService _clansTournamentsShortInfoService;
        private readonly IDynamicAssetsService _dynamicAssetsService;

         
        public ClanTournamentBannerModelProvider(
            IClansService clansService, 
            IClansTournamentsShortInfoService clansTournamentsShortInfoService, 
            IDynamicAssetsService dynamicAssetsService)
        {
            _clansService = clansService;
            _clansTournamentsShortInfoService = clansTournamentsShortInfoService;
            _dynamicAssetsService = dynamicAssetsService;
        }

        /// <summary>
        /// Both requests are started before the single await, so their waits overlap. If either
        /// task faults, awaiting WhenAll rethrows that exception to the caller instead of returning
        /// an empty array.
        /// </summary>
        public async Task<ClanTournamentBannerModel[]> Provide(string clanId,
            CancellationToken stopToken)
        {
            var getTournamentsShortInfoTask = _clansTournamentsShortInfoService.GetTournamentsShortInfo(clanId);
            var getClanModelTask = _clansService.GetCachedClanModel(clanId);

            await Task.WhenAll(getTournamentsShortInfoTask, getClanModelTask);
            
            // Cancellation is checked only after both requests finish, so a cancelled call still
            // waits for them and then discards their results.
            if (stopToken.IsCancellationRequested)
            {
                return Array.Empty<ClanTournamentBannerModel>();
            }
            
            if (getTournamentsShortInfoTask.Result.IsNullOrEmpty())
            {
                Log.Info($"{nameof(ClanTournamentBannerModelProvider)}: Can't create clan Tournament banner models. TournamentsShortInfo is null or Empty.");

                return Array.Empty<ClanTournamentBannerModel>();
            }
            
            // A clan model that exists but reports IsCorrect as false is treated like a missing
            // one and logged as an error, unlike the informational log for having no tournaments.
            if(getClanModelTask.Result is null || !getClanModelTask.Result.IsCorrect)
            {
                Log.Error($"{nameof(ClanTournamentBannerModelProvider)}: Can't create clan Tournament banner models. ClanModel is null or Empty.");
                
                return Array.Empty<ClanTournamentBannerModel>();
            }

            return await CreateTournamentBannerModels(
                getTournamentsShortInfoTask.Result, 
                getClanModelTask.Result,
                stopToken);
        }

        private async Task<ClanTournamentBannerModel[]> CreateTournamentBannerModels(
            Common.Model.ClansTournamentsShortInfoModel[] tournamentShortInfoModels,
            [NotNull]Clans.API.Model.ClanModel clanModel,
            CancellationToken stopToken)
        {
            List<ClanTournamentBannerModel> bannerModels = new List<ClanTournamentBannerModel>();

            // Assets are awaited one tournament at a time, so total time grows with the number of
            // tournaments. For example, infos of [the Empty sentinel, one with no AssetId, one
            // with valid assets] yield a single banner.
            foreach (var tournamentModel in tournamentShortInfoModels)
            {
                // The shared Empty instance is skipped by reference, so an equal but separate
                // object would still be processed.
                if (ReferenceEquals(tournamentModel, Common.Model.ClansTournamentsShortInfoModel.Empty)) continue;
                
                Dictionary<string, string> textAssets = await GetTournamentAssets(tournamentModel.AssetId, stopToken);
                
                // Cancellation here drops the banners already built in earlier iterations and
                // returns an empty array, never a partial list.
                if (stopToken.IsCancellationRequested)
                {
                    return Array.Empty<ClanTournamentBannerModel>();
                }

                // Null means there was no asset id, the request was cancelled, or no assets came
                // back; only that tournament is left out.
                if (textAssets is null) continue;

                // A missing title or image key gives string.Empty instead of failing, and every
                // banner gets the same clan logo URL.
                ClanTournamentBannerModel bannerModel = new ClanTournamentBannerModel()
                {
                    TournamentId = tournamentModel.TournamentId,
                    Rank = tournamentModel.Rank,
                    ExpirationTimestampMs = tournamentModel.ExpirationTimestampMs,
                    Title = GetAsset(textAssets, "ArenaTitle"),
                    BannerImageUrl = GetAsset(textAssets, "ClanLobbyBannerImageUrl"),
                    ClanLogoImageUrl = clanModel.Logo.MediumLogoUrl
                };
                bannerModels.Add(bannerModel);
            }

            return bannerModels.ToArray();
        }

        private async Task<Dictionary<string, string>> GetTournamentAssets(string assetId, CancellationToken stopToken)
        {
            if (string.IsNullOrEmpty(assetId))
            {
                Log.Info($"{nameof(ClanTournamentBannerModelProvider)}: Failed to get tournament banner image url. AssetId IsNullOrEmpty.");
                return null;
            }
            
            var textAssets = await _dynamicAssetsService.GetTextAssetsWithCache(
                assetId, 
                ClansTournamentsAssetsConst.TournamentMainAssets,
                stopToken,
                false);
            
            // Cancellation during the asset request returns null without logging, and the caller's
            // own cancellation check then turns it into an empty result.
            if (stopToken.IsCancellationRequested)
            {
                return null;
            }

            if (textAssets.IsNullOrEmpty())
            {
                Log.Error($"{nameof(ClanTournamentBannerModelProvider)}: Failed to get tournament banner image url. Asset IsNullOrEmpty.");
                return null;
            }

            return textAssets;
        }

        /// <summary>
        /// An absent key yields string.Empty instead of throwing, so banner fields are never null
        /// because of a missing asset.
        /// </summary>
        private string GetAsset(Dictionary<string, string> assets, string assetName)
        {
            if (!assets.TryGetValue(assetName, out string asset))
            {
                return string.Empty;
            }

            return asset;
        }
    }
}
