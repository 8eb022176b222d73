/*
 * Acts as the data facade for the clan cards-received root flow, wrapping message storage,
 * configuration, the affected-cards loader and the event bus. DequeueEventArgs reads every stored
 * message and groups the messages into composite event args. It then removes from storage as many
 * messages as those composites absorbed. GetCurrentClan asks the clans service for the current
 * clan and refreshes the cached clan info as a side effect. The remaining members pass their calls
 * straight to the config, trigger or loader.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Configuration;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers;
using BRITEVEX.SlotoCardsV2.Contracts;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Root.Interactor
{
    internal class ClansCRSRootInteractor : IClansCRSRootInteractor
    {
        private readonly IAffectedCardsLoader _affectedCardsLoader;
        private readonly IClansCardsReceivedStorage _clansCardsReceivedStorage;
        private readonly IClansCardsReceivedScheduledTrigger _clansCardsReceivedScheduledTrigger;
        private readonly IEventBusService _eventBusService;
        private readonly ICardsReceivedEventArgsBuilder _eventArgsBuilder;
        private readonly IClansCRSStorageMutable _clansCrsStorageMutable;
        private readonly IClanInfoModelBuilder _clanInfoModelBuilder;
        private readonly IClansCardsReceivedConfig _clansCardsReceivedConfig;
        private readonly IMergedAceChallengeConfig _mergedAceChallengeConfig;

        public ClansCRSRootInteractor(IClansCardsReceivedStorage clansCardsReceivedStorage, IAffectedCardsLoader affectedCardsLoader, IEventBusService eventBusService, IClansCRSStorageMutable clansCrsStorageMutable, ICardsReceivedEventArgsBuilder eventArgsBuilder, IClansCardsReceivedScheduledTrigger clansCardsReceivedScheduledTrigger, IClanInfoModelBuilder clanInfoModelBuilder, IClansCardsReceivedConfig clansCardsReceivedConfig, IMergedAceChallengeConfig mergedAceChallengeConfig)
        {
            _clansCardsReceivedStorage = clansCardsReceivedStorage;
            _affectedCardsLoader = affectedCardsLoader;
            _eventBusService = eventBusService;
            _clansCrsStorageMutable = clansCrsStorageMutable;
            _eventArgsBuilder = eventArgsBuilder;
            _clansCardsReceivedScheduledTrigger = clansCardsReceivedScheduledTrigger;
            _clanInfoModelBuilder = clanInfoModelBuilder;
            _clansCardsReceivedConfig = clansCardsReceivedConfig;
            _mergedAceChallengeConfig = mergedAceChallengeConfig;
        }

        public bool MergedAceChallengeEnabled => _mergedAceChallengeConfig.MergedAceChallengeEnabled;

        public Task<bool> SupportsMergedAceChallenge(int albumId)
        {
            return _mergedAceChallengeConfig.SupportsMergedAceChallenge(albumId);
        }

        public void ResetTriggers()
        {
            _clansCardsReceivedScheduledTrigger.Reset();
        }

        /// <summary>
        /// Storage is read in full before anything is removed. DequeueMessage is then called once
        /// per message folded into each composite, so composites with counts 3 and 2 give five
        /// removals. Messages that no composite absorbed stay queued for a later run.
        /// </summary>
        public IEnumerable<CompositeCardsReceivedEventArgs> DequeueEventArgs()
        {
            // The configured accumulation limit is passed to the builder, which decides how many
            // messages go into each composite.
            var limit = _clansCardsReceivedConfig.CardsAccumulationLimit;
            var messages = _clansCardsReceivedStorage.GetMessages();
            var compositeArgsCollection = _eventArgsBuilder.BuildComposite(messages, limit);
            foreach (var args in compositeArgsCollection)
            {
                for (int i = 0; i < args.CompositeArgsCount; i++)
                {
                    _clansCardsReceivedStorage.DequeueMessage();
                }
            }

            return compositeArgsCollection;
        }

        /// <summary>
        /// This is true only when storage reports at least one accumulated card. The presenter uses
        /// it to finish at once without showing anything.
        /// </summary>
        public bool HasReceivedCards()
        {
            return _clansCardsReceivedStorage.GetAccumulatedCardsCount() > 0;
        }

        /// <summary>
        /// The request asks for a 75 by 75 logo, and the response is awaited through the event bus.
        /// A response with a non-empty ClanId is turned into a model and cached. Otherwise null is
        /// cached, which clears the clan and member data left from an earlier call. The raw ClanId
        /// is returned either way, so it may be null or empty.
        /// </summary>
        public async Task<string> GetCurrentClan()
        {
            var request = new ClanInfoRequestDto
            {
                ClanLogoSize = new ClanLogoSizeDto
                {
                    Width = 75,
                    Height = 75
                }
            };
            var response = await _eventBusService.PublishRequest<ClanInfoResponseDto>("BRITEVEX.Clans", "GetCurrentClanInfo", request).Task;
            if (!string.IsNullOrEmpty(response.ClanId))
            {
                var clanInfoModel = _clanInfoModelBuilder.Create(response);
                _clansCrsStorageMutable.CacheClanInfo(clanInfoModel);
            }
            else
            {
                _clansCrsStorageMutable.CacheClanInfo(null);
            }

            return response.ClanId;
        }

        /// <summary>
        /// Card states come straight from the loader for the given args, with no caching here.
        /// </summary>
        public Task<IEnumerable<CardState>> GetAffectedCards(CardsReceivedEventArgs receivedEventArgs)
        {
            return _affectedCardsLoader.GetAffectedCards(receivedEventArgs);
        }
    }
}
