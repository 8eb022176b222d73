/*
 * Narrows the generic completion bonus service to album-completion bonuses. Every per-album method
 * passes the collectibles-album bonus type and a predicate that matches a bonus only when both its
 * album id and its run number equal the requested album and iteration. So a bonus for album 7 run
 * 3 serves only (7, 3), not (7, 2).
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SlotoCardsV2.Completion.Common.Service;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Service
{
    internal class AlbumCompletionBonusService : IAlbumCompletionBonusService
    {
        private readonly ISlotoCardsCompletionBonusService _completionBonusService;
        
        public AlbumCompletionBonusService(ISlotoCardsCompletionBonusService completionBonusService)
        {
            _completionBonusService = completionBonusService;
        }
        
        /// <summary>
        /// Returns all album-completion bonuses without any album or iteration filter.
        /// </summary>
        public SlotoCardsAlbumCompletionBonus[] GetAlbumCompletionBonuses()
        {
            return _completionBonusService.GetCompletionBonuses<SlotoCardsAlbumCompletionBonus>(BonusTypeId.COLLECTIBLES_ALBUM);
        }
        
        public bool HasBonus(int albumId, int iteration)
        {
            return _completionBonusService.HasBonus<SlotoCardsAlbumCompletionBonus>(BonusTypeId.COLLECTIBLES_ALBUM,
                bonus => CheckBonus(bonus, albumId, iteration));
        }

        /// <summary>
        /// Its boolean result is what the loading interactor uses to stop refreshing further
        /// albums.
        /// </summary>
        public Task<bool> RefreshIfMissing(int albumId, int iteration)
        {
            return _completionBonusService.RefreshIfMissing<SlotoCardsAlbumCompletionBonus>(albumId, BonusTypeId.COLLECTIBLES_ALBUM, bonus => CheckBonus(bonus, albumId, iteration));
        }
        
        public SkuModel[] GetBonusSkuUnits(int albumId, int iteration)
        {
            return _completionBonusService.GetBonusSkuUnits<SlotoCardsAlbumCompletionBonus>(albumId, BonusTypeId.COLLECTIBLES_ALBUM,
                bonus => CheckBonus(bonus, albumId, iteration));
        }

        /// <summary>
        /// Passes a missing-bonus message along with the matching predicate to the generic collect
        /// call.
        /// </summary>
        public Task<Unit> CollectAlbumCompletionBonus(int albumId, int iteration)
        {
            return _completionBonusService.CollectCompletionBonus<SlotoCardsAlbumCompletionBonus>(albumId, BonusTypeId.COLLECTIBLES_ALBUM,
                bonus => CheckBonus(bonus, albumId, iteration), $"The bonus is missing for {albumId} album in {iteration} iteration.");
        }
        
        /// <summary>
        /// Both fields must match; a bonus with the right album but another run number is rejected.
        /// </summary>
        private bool CheckBonus(SlotoCardsAlbumCompletionBonus bonusInfo, int albumId, int iteration)
        {
            return bonusInfo.collectiblesAlbumId == albumId && bonusInfo.collectiblesAlbumRunNumber == iteration;
        }
    }
}
