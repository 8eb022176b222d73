/*
 * Produces the ace progress view data for a cards-received event, optionally from a cache. When
 * the cache is off or holds nothing, it loads the affected cards and resolves the album id from
 * them. It then fetches that album's challenge config, builds the view data, and records it in the
 * mutable progress storage before returning it. A missing config yields null and stores nothing.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service;
using BRITEVEX.SlotoCardsV2.AceChallenge.Builder;
using BRITEVEX.SlotoCardsV2.AceChallenge.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Common.Helper;
using BRITEVEX.SlotoCardsV2.AceChallenge.Command.Internal;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service.Dto;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Command
{
    public class GetAceChallengeViewDataCommand : IGetAceChallengeViewDataCommand
    {
        private readonly IAceChallengeService _aceChallengeService;
        private readonly IAceProgressViewDataBuilder _viewDataBuilder;
        private readonly IAceChallengeProgressStorageMutable _storageMutable;
        private readonly IAceChallengeStorage _storage;
        private readonly IAffectedCardsLoader _affectedCardsLoader;

        public GetAceChallengeViewDataCommand(
            IAceChallengeService aceChallengeService,
            IAceProgressViewDataBuilder viewDataBuilder, 
            IAceChallengeProgressStorageMutable storageMutable, 
            IAceChallengeStorage storage, 
            IAffectedCardsLoader affectedCardsLoader)
        {
            _aceChallengeService = aceChallengeService;
            _viewDataBuilder = viewDataBuilder;
            _storageMutable = storageMutable;
            _storage = storage;
            _affectedCardsLoader = affectedCardsLoader;
        }

        /// <summary>
        /// completionCount goes to the builder unchanged as the recompletion count; -1 is the
        /// default.
        /// </summary>
        public async Task<AceProgressViewData> Execute(
            CardsReceivedEventArgs eventArgs,
            bool useCache = false,
            int completionCount = -1)
        {
            if (useCache)
            {
                // A null result from the read-only storage falls through to a fresh build.
                var progressCache = _storage.GetProgressViewData(eventArgs);
                if (progressCache != null)
                    return  progressCache;
            }
      
            var cards = await _affectedCardsLoader.GetAffectedCards(eventArgs);
            var albumId = AlbumTools.GetAlbumId(eventArgs, cards);
            var challengeConfig = await _aceChallengeService.GetChallengeConfig(albumId);

            if (challengeConfig != null)
            {
                var viewData = _viewDataBuilder.Build(challengeConfig, cards, completionCount);
                // Recorded against the same event args, so the progress can be looked up by them
                // afterwards.
                _storageMutable.AddProgress(eventArgs, viewData);
                return viewData;
            }
          
            return null;
        }
    }
}
