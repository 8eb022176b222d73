/*
 * Runs the complete cards-received presentation for one flow source as a fixed sequence of child
 * presenters. It notifies about new shiny stickers, locks the view context, optionally restores a
 * flow, shows the clans, accumulated-before, regular and accumulated-after screens, and finally
 * checks for unlocked shiny sets. Every step is awaited and followed by a Completed check, so
 * completion or disposal mid-flow skips the remaining steps. The screen children receive the
 * locked child context, registered as externally owned, and the using block disposes it after the
 * last step. Errors go through OnError, and the router completes after either success or failure.
 */
using Core.Utils;
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus.Extensions.EnvelopedCommandMessages;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Root.Router;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Restoring.Presenter;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CardsOpenedOnClansArenaStartScreen.Presenter;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Root.Presenter;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.Model;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.Parameters;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.Result;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter
{
    public class CardsReceivedFlowRouter : PresenterBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(CardsReceivedFlowRouter), (XLog.LogConfig)null);

        private readonly IViewContext _viewContext;
        private readonly Parameters _parameters;
        private readonly ICardsReceivedFlowRouterInteractor _interactor;
        private readonly GenericCommandProxy _commandProxy;

        public CardsReceivedFlowRouter(IViewContext viewContext, Parameters parameters,
            ICardsReceivedFlowRouterInteractor interactor, GenericCommandProxy commandProxy)
        {
            _viewContext = viewContext;
            _parameters = parameters;
            _interactor = interactor;
            _commandProxy = commandProxy;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(CardReceivedFlow)
                .Catch(OnError, DisposeToken)
                .Then(_ => { Complete(); }, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            // NO-OP
        }

        private async Task<Unit> CardReceivedFlow()
        {
            // The view context is checked before notifying, after notifying and after taking the
            // lock, because each await can outlive it.
            if (!_viewContext.IsAlive)
            {
                Log.Warn("ViewContext has been disposed, can't run the CardReceivedFlow.");
                return Unit.Nothing;
            }

            // The bool result is ignored, so whether a shiny card was published does not gate the
            // rest of the flow.
            await _interactor.NotifyNewShinyReceived(_parameters.FlowSource, DisposeToken);

            if (Completed)
            {
                return Unit.Nothing;
            }

            if (!_viewContext.IsAlive)
            {
                Log.Warn("ViewContext has been disposed, can't continue the CardReceivedFlow after Notify.");
                return Unit.Nothing;
            }

            // The child context is disposed when this block ends, whichever of the early returns
            // is taken.
            using (var childViewContext = await _viewContext.Lock(DisposeToken))
            {
                if (Completed)
                {
                    return Unit.Nothing;
                }

                if (!_viewContext.IsAlive)
                {
                    Log.Warn("ViewContext has been disposed, can't continue the CardReceivedFlow after Lock.");
                    return Unit.Nothing;
                }

                // Restoring runs only for the login trigger, and before any screen is shown.
                if (_parameters.FlowSource == "CardsReceivedLoginTrigger")
                {
                    await RestoreFlow();

                    if (Completed)
                    {
                        return Unit.Nothing;
                    }
                }

                await ShowClansCardsReceived(childViewContext);

                if (Completed)
                {
                    return Unit.Nothing;
                }

                // The accumulation router runs twice, once on each side of the regular screen,
                // with the position telling it which slot it is in.
                await ShowAccumulatedCardsReceived(childViewContext, CardsReceivedAccumulationPosition.BeforeRegular);

                if (Completed)
                {
                    return Unit.Nothing;
                }

                await ShowRegularCardsReceived(childViewContext);

                if (Completed)
                {
                    return Unit.Nothing;
                }

                await ShowAccumulatedCardsReceived(childViewContext, CardsReceivedAccumulationPosition.AfterRegular);

                if (Completed)
                {
                    return Unit.Nothing;
                }

                // Unlocked shiny sets are checked only for album opening and the regular trigger,
                // after all screens and still inside the lock.
                if (_parameters.FlowSource == "AlbumOpening" ||
                    _parameters.FlowSource == "CardsReceivedRegularTrigger")
                {
                    await RestoreUnlockedShinySets(childViewContext.Id);

                    if (Completed)
                    {
                        return Unit.Nothing;
                    }
                }
            }

            return Unit.Nothing;
        }

        private async Task<Unit> RestoreFlow()
        {
            await AddChild<CardsReceivedRestoringPresenter>().Observe();
            return Unit.Nothing;
        }

        private async Task<Unit> ShowClansCardsReceived(IViewContext viewContext)
        {
            var parameters = new ClansCRSRootPresenter.Parameters(_parameters.FlowSource);

            // ExternallyOwned keeps the child container from disposing the locked context; the
            // result from ObserveWithResult is awaited but discarded.
            await AddChild<ClansCRSRootPresenter, ClansCRSRootPresenter.Parameters>(parameters,
                c => c.RegisterInstance(viewContext).As<IViewContext>().ExternallyOwned()).ObserveWithResult();

            return Unit.Nothing;
        }

        private async Task<Unit> ShowAccumulatedCardsReceived(IViewContext viewContext,
            CardsReceivedAccumulationPosition position)
        {
            var parameters = new CardsReceivedAccumulationRootRouter.Parameters(_parameters.FlowSource, position);

            await AddChild<CardsReceivedAccumulationRootRouter, CardsReceivedAccumulationRootRouter.Parameters>(
                    parameters, c => c.RegisterInstance(viewContext).As<IViewContext>().ExternallyOwned())
                .Observe();

            return Unit.Nothing;
        }

        private async Task<Unit> ShowRegularCardsReceived(IViewContext viewContext)
        {
            await AddChild<CardsReceived.Root.Router.CardsReceivedRegularRootRouter>(c =>
                c.RegisterInstance(viewContext).As<IViewContext>().ExternallyOwned()).Observe();

            return Unit.Nothing;
        }

        private async Task<Unit> RestoreUnlockedShinySets(string viewContextId)
        {
            // Asks the unlock module over the command proxy whether any sets are pending; the
            // Completed check that follows prevents showing them after disposal.
            var checkResult =
                await _commandProxy.Execute<CheckUnlockedShinySetsResult, object>("BRITEVEX.SlotoCardsV2.UnlockShinySets",
                    "CheckUnlockedShinySets",
                    (object)null);

            if (Completed)
            {
                return Unit.Nothing;
            }

            if (!checkResult.HasUnlockedShinySets)
            {
                Log.Info("UnlockShinySets: Nothig to restore.");
                return Unit.Nothing;
            }

            // Passes the locked child context's id together with FromRestore mode.
            var restoreParameters =
                new UnlockShinySetsShowParameters(viewContextId, UnlockShinySetsShowMode.FromRestore);

            await _commandProxy.Execute("BRITEVEX.SlotoCardsV2.UnlockShinySets", "ShowUnlockedShinySets",
                (object)restoreParameters);

            return Unit.Nothing;
        }

        private Task<Unit> OnError(Exception ex)
        {
            // Failures after completion, or after the view context has died, are dropped without
            // logging. Either way Unit is returned, so the following Then still completes the
            // router.
            if (Completed || !_viewContext.IsAlive)
            {
                return Task.FromResult<Unit>(Unit.Nothing);
            }

            Log.Error("Card received flow failed", ex);
            return Task.FromResult<Unit>(Unit.Nothing);
        }

        /// <summary>
        /// FlowSource is compared against literal strings in the flow, so a value matching none of
        /// them runs only the notify step and the four screen steps.
        /// </summary>
        public class Parameters
        {
            public Parameters(string flowSource)
            {
                FlowSource = flowSource;
            }

            public string FlowSource { get; }
        }
    }
}
