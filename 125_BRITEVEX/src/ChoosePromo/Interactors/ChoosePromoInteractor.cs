/*
 * Holds the state of one poll session and drives its server calls. Load fetches the poll named in
 * the context, stores it, builds choice models through the provider, resolves a background URL,
 * and sets IsReady when the background has a URL or a stream. SubmitChoice posts the selected ids,
 * turns the ids the server returns into PostedChoices, publishes "ChoosePromoVoted", then
 * refreshes promotions and active boosters. Every continuation runs on the thread environment's
 * scheduler and uses one cancellation source that Dispose cancels. Submitting reads Polls, so it
 * expects Load to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Threading;
using SF.Common;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.ChoosePromo.API.Api;
using BRITEVEX.ChoosePromo.API.Dto;
using BRITEVEX.ChoosePromo.Model;
using BRITEVEX.ChoosePromo.Provider;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Promotions;
using XLog;
using Observable = SF.Common.Observable;

namespace BRITEVEX.ChoosePromo.Interactors
{
    public class ChoosePromoInteractor : IChoosePromoInteractor, IDisposable
    {
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger("ChoosePromoInteractor");

        /// <summary>
        /// A single source is shared by every chain, so one Cancel in Dispose stops all pending
        /// continuations.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;

        private readonly IChoosePromoApi _choosePromoApi;
        private readonly PromotionsUpdateService _promotionsUpdateService;
        private readonly IEventBusService _busService;
        private readonly IChoosePromoContext _choosePromoContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly TaskScheduler _scheduler;
        private readonly IChoosePromoChoiceModelProvider _modelProvider;
        private readonly IChoosePromoBackgroundUrlProvider _backgroundUrlProvider;

        public ChoiceVariantModel CurrentInfoVariant { get; private set; }

        /// <summary>
        /// Starts as a placeholder with an empty choices array, so filtering in OnPostPollSuccess
        /// finds nothing rather than failing before Load.
        /// </summary>
        public PollConfigDto Polls { get; private set; }
        public IEnumerable<ChoiceVariantModel> PostedChoices { get; private set; }
        /// <summary>
        /// Stays null until Load has built the models.
        /// </summary>
        public IEnumerable<ChoiceVariantModel> AviableChoices { get; private set; }
        public bool IsReady { get; private set; }
        /// <summary>
        /// Get-only because the same instance is filled in later by OnBackgroundReady.
        /// </summary>
        public RemoteImageInfo BackgroundResourceInfo { get; }

        public ChoosePromoInteractor(IChoosePromoApi choosePromoApi,
                                     PromotionsUpdateService promotionsUpdateService,
                                     IEventBusService busService,
                                     IChoosePromoContext choosePromoContext,
                                     IThreadEnvironment threadEnvironment,
                                     GenericCommandProxy commandProxy, 
                                     IChoosePromoChoiceModelProvider modelProvider, 
                                     IChoosePromoBackgroundUrlProvider backgroundUrlProvider)
        {
            _choosePromoApi = choosePromoApi;
            _promotionsUpdateService = promotionsUpdateService;
            _busService = busService;
            _choosePromoContext = choosePromoContext;
            _commandProxy = commandProxy;
            _modelProvider = modelProvider;
            _backgroundUrlProvider = backgroundUrlProvider;
            _scheduler = threadEnvironment.TaskScheduler;
            Polls = new PollConfigDto { choices = new ChoiceVariantDto[0] };
            BackgroundResourceInfo = new RemoteImageInfo();
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public void SelectInfoVariant(ChoiceVariantModel choice)
        {
            CurrentInfoVariant = choice;
        }

        public Task<bool> SubmitChoice(string poolId, IEnumerable<ChoiceVariantModel> selectedChoices, ChoosePromoSourceTrigger sourceTrigger)
        {
            // Ids become strings, so models with ids 3 and 7 post ["3","7"]. When the post yields
            // false, UpdatePromotions and UpdateBoosters pass false on without calling anything.
            return SubmitChoiceInternal(poolId, selectedChoices.Select(p => p.Id.ToString()).ToArray(), sourceTrigger)
                .Then(UpdatePromotions, _cancellationTokenSource.Token, _scheduler)
                .Then(UpdateBoosters, _cancellationTokenSource.Token, _scheduler);
        }

        public Task<bool> SubmitSkip()
        {
            // Skipping posts an empty selection with the Skip trigger for the loaded poll and does
            // not refresh promotions or boosters; an empty server response makes the result false.
            return SubmitChoiceInternal(Polls.id, new string[0], ChoosePromoSourceTrigger.Skip);
        }

        public Task<bool> Load()
        {
            // The Catch wraps GetPoll together with the whole OnPollReceived chain, so an
            // AppException from either becomes false. Exceptions of other types are not caught
            // here.
            return Observable.FromAsync(() => _choosePromoApi.GetPoll(_choosePromoContext.Param.PollId)
                .Then(OnPollReceived, _cancellationTokenSource.Token, _scheduler))
                .Catch<bool, AppException>(OnGetPollError, _cancellationTokenSource.Token, _scheduler);
        }

        private Task<bool> SubmitChoiceInternal(string pollId, string[] selectedChoices, ChoosePromoSourceTrigger sourceTrigger)
        {
            // The source id and source type come from the context params, and the poll id comes
            // from the caller.
            return Observable.FromAsync(() => 
                _choosePromoApi.PostPoll(pollId, sourceTrigger, _choosePromoContext.Param.SourceId, _choosePromoContext.Param.SourceType, selectedChoices))
                .Then(OnPostPollSuccess, _cancellationTokenSource.Token, _scheduler)
                .Catch<bool, AppException>(OnPostPollError, _cancellationTokenSource.Token, _scheduler);
        }

        private Task<bool> UpdatePromotions(bool success)
        {
            return success 
                ? _promotionsUpdateService.UpdatePromotions().Select(() => true, CancellationToken.None, _scheduler) 
                : Task.FromResult(false);
        }

        private Task<bool> UpdateBoosters(bool success)
        {
            return success
                ? _commandProxy.Execute("Boosters", "GetActiveBoosters", new GetActiveBoosterParams{Token = _cancellationTokenSource.Token})
                    .Select(() => true, CancellationToken.None, _scheduler) 
                : Task.FromResult(false);
        }

        private Task<bool> OnPollReceived(PollConfigDto config)
        {
            // Polls is stored before the models are built, because PrepareBackground and
            // OnPostPollSuccess read it.
            Polls = config;

            return Observable.FromAsync(() => _modelProvider.ProvideModels(config.choices, config.assetId, _cancellationTokenSource.Token)
                .Then(OnModelsReady, _cancellationTokenSource.Token, _scheduler)
                .Then(PrepareBackground, _cancellationTokenSource.Token, _scheduler)
                .Then(OnBackgroundReady, _cancellationTokenSource.Token, _scheduler));
        }

        private Task<bool> OnModelsReady(IEnumerable<ChoiceVariantModel> models)
        {
            AviableChoices = models;
            return Task.FromResult(true);
        }

        /// <summary>
        /// The flag from OnModelsReady is ignored, and the URL is resolved from the stored Polls.
        /// </summary>
        private Task<string> PrepareBackground(bool isModelsReady)
        {
            return _backgroundUrlProvider.ProvideUrl(Polls, _cancellationTokenSource.Token);
        }

        private Task<bool> OnBackgroundReady(string backgroundUrl)
        {
            // The stream is set before the URL, and SetUrl ignores an empty URL. For example, a
            // URL of "" with a non-null stream still leaves IsValid true.
            BackgroundResourceInfo.SetStream(_choosePromoContext.Param.BackgroundStream);
            BackgroundResourceInfo.SetUrl(backgroundUrl);

            // Load still returns true when neither a URL nor a stream is present; only IsReady
            // shows that case.
            IsReady = BackgroundResourceInfo.IsValid;
            return Task.FromResult(true);
        }

        private Task<bool> OnGetPollError(AppException ex)
        {
            Log.Error("GetPoll request failed", ex);
            IsReady = false;
            return Task.FromResult(false);
        }

        private Task<bool> OnPostPollSuccess(PollPostResponseDto dto)
        {
            // Use provided id through collection of posted choices
            if (dto.Count <= 0)
            {
                return Task.FromResult(false);
            }

            // Keeps only the poll choices whose ids the server returned. Returned ids that are
            // absent from Polls.choices are dropped.
            var selectedIds = dto.Select(p => p.id).ToList();
            // Where is lazy, so the filter runs when the provider enumerates it.
            var choicesFiltered = Polls.choices.Where(c => selectedIds.Contains(c.id));

            return Observable.FromAsync(() =>
                _modelProvider.ProvideModels(choicesFiltered, Polls.assetId, _cancellationTokenSource.Token)
                    .Then(OnPostPostedChoicesReady, _cancellationTokenSource.Token, _scheduler));
        }

        private Task<bool> OnPostPostedChoicesReady(IEnumerable<ChoiceVariantModel> models)
        {
            // ToArray fixes the models once, so later reads of PostedChoices do not enumerate the
            // provider's sequence again.
            PostedChoices = models.ToArray();
            // Published after PostedChoices is set, so listeners that react to the vote can
            // already read the posted choices.
            _busService.PublishSimple("ChoosePromo", "ChoosePromoVoted");

            return Task.FromResult(true);
        }

        private Task<bool> OnPostPollError(AppException ex)
        {
            Log.Error("PostPoll request failed", ex);
            return Task.FromResult(false);
        }

        public void Dispose()
        {
            // Only cancels the shared token, which ends pending chains; the object is not reused
            // afterwards.
            _cancellationTokenSource.Cancel();
        }
    }
}
