/*
 * Drives the multi-engine slot state machine with spin responses fetched through MaasProxy, and
 * reacts to two InternalSlot event bus messages. OnStart subscribes to MaasRouteChanged and
 * SetMaasRoute, and OnStop passes the collected subscriptions to DisposeAll. Both handlers end by
 * calling Resume on GameEnvironment.GameStateMachine so the state machine can continue after a
 * route change. Spin requests run through the base class execution strategies with StopToken, so
 * the request and the strategies can be cancelled through that token.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Model.Game;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.MAAS.Machines.Components
{
    public class MaasMultiEngineGameStateMachineWithFeatureManagerComponent : MultiEngineGameStateMachineWithFeatureManagerComponent
    {
        private readonly IEventBusService _eventBusService;
        private readonly MaasProxy _maasProxy;

        /// <summary>
        /// Holds the subscription handles made in OnStart; each call to OnStart adds two more.
        /// </summary>
        private readonly List<IDisposable> _subscriptions =
            new List<IDisposable>();

        public MaasMultiEngineGameStateMachineWithFeatureManagerComponent(ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            IManageableFeatureProvider manageableFeatureProvider,
            ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent,
            IEventBusService eventBusService,
            MaasProxy maasProxy)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, manageableFeatureProvider, commandFactory, featureManagerComponent)
        {
            _eventBusService = eventBusService;
            _maasProxy = maasProxy;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // SubscribeSimple delivers no payload, so the handler reads the route data from
            // CurrentResponse instead.
            _subscriptions.Add(_eventBusService.SubscribeSimple("InternalSlot", "MaasRouteChanged", OnMaasRouteChanged));
            // The string payload is the new route, which is passed straight to MaasProxy.SetRoute.
            _subscriptions.Add(_eventBusService.Subscribe<string>("InternalSlot", "SetMaasRoute", OnSetRoute));
        }

        protected override void OnStop()
        {
            base.OnStop();
            _subscriptions.DisposeAll();
        }

        protected override Task<MachinesRequestResult<SpinResponseEx>> GetMachinesRequestResult(SpinCheat cheat, int[][] cheatLinesConfig, string specialConfig)
        {
            // The proxy call is wrapped in turn by RetryIfNoInternetWithPopup,
            // ShowErrorOnBonusResponseException, ShowBonusRestore and
            // ShowErrorOnApiResponseException. Each strategy is given the result to return in
            // place of a response. That result is CancelledResult, except for ShowBonusRestore,
            // which gets InvalidResult and also uses GameId, ToBonus and IgnoreBonus.
            Func<Task<MachinesRequestResult<SpinResponseEx>>> deferredGetResponse = () => Exec.AsyncBlock(() => _maasProxy.GetSpinResponseEx().WithCancellation(StopToken).AsMachinesRequestResult())
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, ViewContext, MachinesRequestResult<SpinResponseEx>.CancelledResult, StopToken, null, _connectionLostErrorHandler))
                .With(func => _machinesExecutionStrategies.ShowErrorOnBonusResponseException(func, ViewContext, MachinesRequestResult<SpinResponseEx>.CancelledResult, StopToken))
                .With(func => _machinesExecutionStrategies.ShowBonusRestore(func, ViewContext, base.GameId, ToBonus, _startBonusGameComponent.IgnoreBonus, MachinesRequestResult<SpinResponseEx>.InvalidResult, StopToken))
                .With(func => _machinesExecutionStrategies.ShowErrorOnApiResponseException(func, ViewContext, MachinesRequestResult<SpinResponseEx>.CancelledResult, StopToken))
                .Build();
            // Build only composes the function. The request starts with this call, and its task is
            // returned as is.
            return deferredGetResponse();
        }

        /// <summary>
        /// Async void, so an exception here is not observed by any caller; the state machine
        /// resumes only after the route update has finished or failed.
        /// </summary>
        private async void OnMaasRouteChanged()
        {
            try
            {
                // The route is read from CurrentResponse under the key route. The event below is
                // dispatched only if this await does not throw.
                await _maasProxy.UpdateMaasRoute(CurrentResponse, "route");
                // Listeners receive both CurrentResponse and PreviousResponse together with the
                // MaasRouteChangedEventId id.
                GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("MaasRouteChangedEventId", CurrentResponse, PreviousResponse));
            }
            catch (Exception)
            {
                // The route update did not complete; the current route stays in use.
            }
            finally
            {
                GameEnvironment.GameStateMachine.Resume();
            }
        }

        private void OnSetRoute(string route)
        {
            _maasProxy.SetRoute(route);
            // SetRoute runs synchronously and Resume follows it directly, so an exception from
            // SetRoute skips the Resume call.
            GameEnvironment.GameStateMachine.Resume();
        }
    }
}
