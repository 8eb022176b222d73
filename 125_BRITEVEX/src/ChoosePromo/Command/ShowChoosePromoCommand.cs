/*
 * Handles the show command in three steps: it waits for the "choose_promo" remote assets, builds
 * the presentation through the builder factory, and stores the outcome as the command result. If
 * the assets fail to load, nothing is built and the result is LoadingFailed. With WaitForResult
 * set, the command finishes only when the presentation reports its own result; otherwise it
 * reports Showed right after building. Dispose releases the built presentation root.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne;
using Monosyne.Threading;
using SF.Common;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Viper;
using Observable = SF.Common.Observable;

namespace BRITEVEX.ChoosePromo.Command
{
    public class ShowChoosePromoCommand : EventBusCommand<ChoosePromoContext>, IDisposable
    {
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly ChoosePromoBuilder.Factory _choosePromoBuilderFactory;
        /// <summary>
        /// Stays null until assets load and the builder runs, which is why Dispose checks it.
        /// </summary>
        private PresentationRootWithResult<ChoosePromoResult> _root;

        public ShowChoosePromoCommand(EventBus.Extensions.Commands.ResponseWithTopic responseWithTopic,
                                      IEventBusService busService,
                                      IThreadEnvironment threadEnvironment,
                                      IRemoteAssetsHandler remoteAssetsHandler,
                                      ChoosePromoBuilder.Factory choosePromoBuilderFactory)
            : base(responseWithTopic, busService)
        {
            _threadEnvironment = threadEnvironment;
            _remoteAssetsHandler = remoteAssetsHandler;
            _choosePromoBuilderFactory = choosePromoBuilderFactory;
        }

        protected override Task ProcessCommand(ChoosePromoContext param)
        {
            TaskScheduler scheduler = _threadEnvironment.TaskScheduler;
            
            // Each step runs on the thread environment's scheduler and is skipped once param.Token
            // is cancelled.
            return Observable.FromAsync(() => LoadAssets(param.Token))
                .Then(loaded => CreateChoosePromo(loaded, param), param.Token, scheduler)
                .Then(SetResult, param.Token, scheduler);
        }

        private Task<ChoosePromoResult> CreateChoosePromo(bool assetsReady, ChoosePromoContext param)
        {
            if (!assetsReady)
            {
                return Task.FromResult(ChoosePromoResult.LoadingFailed);
            }

            // The factory takes the context and the scheduler, so the presentation shares the
            // command's threading.
            _root = _choosePromoBuilderFactory(param, _threadEnvironment.TaskScheduler).Build();
            // For example, WaitForResult false returns Showed at once, while the popup stays open
            // under _root.
            return param.WaitForResult
                ? _root.ObserveWithResult()
                : Task.FromResult(ChoosePromoResult.Showed);
        }

        private Task<Unit> SetResult(ChoosePromoResult result)
        {
            // Writes the outcome to the base command's Result property, and the chain then
            // finishes with an empty Unit value.
            Result = result;
            return Task.FromResult(Unit.Nothing);
        }

        private Task<bool> LoadAssets(CancellationToken token)
        {
            return _remoteAssetsHandler.RequestAndWait("choose_promo", token);
        }

        public void Dispose()
        {
            // The guard covers a Dispose call before the assets finished loading or a second call,
            // because _root is cleared after the first.
            if (_root != null)
            {
                _root.Dispose();
                _root = null;
            }
        }
    }
}
