/*
 * Presenter that plays completion screens in sequence after cards are received: set completion
 * first, then album completion, and then possibly a new round of the current album. OnInitialize
 * launches ShowCompletions as an observable, logs any failure and completes the presenter either
 * way. Each child presenter is awaited before the next step. The Completed flag is checked again
 * after every await, so a router completed meanwhile stops early.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.API.Restart;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Root;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Root.Presenter;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Completion.Router
{
    internal class CardsReceivedCompletionRouter : PresenterBase
    {
        /// <summary>
        /// Carries the received-cards event args into the router; they may be null, which
        /// ShowCompletions logs and treats as nothing to show.
        /// </summary>
        public class Parameters
        {
            public Parameters(CardsReceivedEventArgs eventArgs)
            {
                EventArgs = eventArgs;
            }

            public CardsReceivedEventArgs EventArgs { get; }
        }
        
        private static readonly Logger Log = LogManager.Default.GetLogger("CardsReceivedCompletionRouter");
        private readonly Parameters _parameters;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;

        public CardsReceivedCompletionRouter(Parameters parameters, IViewContext viewContext, GenericCommandProxy commandProxy)
        {
            _parameters = parameters;
            _viewContext = viewContext;
            _commandProxy = commandProxy;
        }

        protected override Task OnInitialize()
        {
            // Initialization does not wait for the flow: it returns at once while the observable
            // runs. Catch turns an exception into Unit.Nothing so Then still calls Complete, and
            // both are bound to DisposeToken.
            Observable.FromAsync(() => ShowCompletions(_parameters))
                .Catch(ex =>
                {
                    Log.Error("Fail a showing of CardsReceivedCompletions: ", ex);
                }, Unit.Nothing, DisposeToken)
                .Then(_ =>
                {
                    Complete();
                }, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> ShowCompletions(Parameters param)
        {
            var eventArgs = param?.EventArgs;
            
            if (eventArgs == null)
            {
                Log.Error("Missing eventArgs");
                return Unit.Nothing;
            }

            // ToArray never yields null, so only emptiness decides whether the set-completion
            // screen is shown.
            var completedSets = eventArgs.Sets.Select(x => x.SetId).ToArray();
            if (completedSets != null && completedSets.Any())
            {
                // Every affected album is paired with the event's single iteration, e.g. albums 3
                // and 4 with iteration 2 become (3,2) and (4,2).
                var albums = eventArgs.AffectedAlbums.Select(x=> new AffectedSetCompletionKeyInfo.AffectedAlbum(x, eventArgs.Iteration)).ToArray();
                var setAffectedKeys = new AffectedSetCompletionKeyInfo(completedSets, albums);
                var setCompletionParameters = new SetCompletionPresenter.Parameters(setAffectedKeys, true);
                await AddChild<SetCompletionPresenter, SetCompletionPresenter.Parameters>(setCompletionParameters).Observe();
            }

            if (Completed)
                return Unit.Nothing;
            
            // Albums may be null; the null-conditional then yields null and the album branch is
            // skipped.
            var completedAlbums = eventArgs.Albums?.Select(x => new AlbumCompletedKeyInfo(x.AlbumId, eventArgs.Iteration)).ToArray();

            if (completedAlbums != null && completedAlbums.Any())
            {   
                var parameters = new AlbumCompletedParameters(completedAlbums, true);
                await AddChild<AlbumCompletedRootRouter, AlbumCompletedParameters>(parameters).Observe();
                
                if (Completed)
                    return Unit.Nothing;

                var result = await _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "GetAlbumsStatuses", new GetAlbumInfoContext(false));
                // The proxy result is cast straight to CurrentAlbumInfo, so a result of another
                // type throws, faults the task and ends in the Catch set up in OnInitialize.
                var albumInfo = (CurrentAlbumInfo)result;

                if (Completed)
                    return Unit.Nothing;

                // A new round starts only when a completed album matches both the current album id
                // and the current iteration and the album is not limited; e.g. completing (5,1)
                // while the current state is album 5, iteration 1, unlimited starts it, while
                // (5,0) does not.
                var isInfinityAlbum = completedAlbums.Any(a => a.AlbumId == albumInfo.CurrentAlbumId && a.Iteration == albumInfo.CurrentIteration && !albumInfo.IsLimited);
                
                if (isInfinityAlbum)
                {
                    var defaultContext = new RestartAlbumContext(_viewContext);
                    await _commandProxy.Execute("BRITEVEX.AlbumRecompletion", "StartNewAlbumRound", defaultContext);
                }
                
            }
            
            return Unit.Nothing;
        }
    }
}
