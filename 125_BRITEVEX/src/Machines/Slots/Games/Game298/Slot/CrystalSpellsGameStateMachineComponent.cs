/*
 * Sends this game's spin request and turns the result into state updates. DoRequest consumes the
 * pending cheat and calls the game API's Spin with the current lines and total bet under the stop
 * token. The call is wrapped with retry and error-popup strategies. A successful result updates
 * the response holder, then the balance, then raises the spin-response event before being
 * returned. Cancellation in either form yields null.
 */
using SF.Common.Model.Game;
using BRITEVEX.AutofacExtensions.Factories;
// using BRITEVEX.Machines.Core.Events; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.FreeFallSlot.Components;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Utils;
using System;
using System.Threading.Tasks;
using Core.Utils;

namespace BRITEVEX.Machines.Slots.Games.Game298.Slot
{
    internal class CrystalSpellsGameStateMachineComponent : BRITEVEX.Machines.Slots.FreeFallSlot.Components.GameStateMachineComponent
    {
        public CrystalSpellsGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder,
            ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent) :
            base(serviceComponentsHolder, commandFactory, featureManagerComponent)
        {
        }

        public override async Task<SpinResponseEx> DoRequest()
        {
            // The cheat is read and reset before the request, so it applies to this spin only,
            // even if the request later fails.
            var cheat = _cheatArea.Cheat;
            _cheatArea.Cheat = SpinCheat._;
            try
            {
                // Each With wraps the call in another strategy. Each strategy is given the
                // cancelled result to use when it gives up, which is why res.IsCancelled is
                // checked next.
                var res = await Exec.AsyncBlock(() =>
                        _gameApiProvider.GetApi<IGameApi>()
                            .Spin(GameId, arpc.CurrentLines, arpc.TotalBet, cheat, null, null)
                            .WithCancellation(StopToken)
                            .AsMachinesRequestResult()
                    )
                    .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, ViewContext,
                        MachinesRequestResult<SpinResponseEx>.CancelledResult, StopToken))
                    .With(func => _machinesExecutionStrategies.ShowErrorOnBonusResponseException(func,
                        ViewContext, MachinesRequestResult<SpinResponseEx>.CancelledResult, StopToken))
                    .With(func => _machinesExecutionStrategies.ShowErrorOnApiResponseException(func, ViewContext,
                        MachinesRequestResult<SpinResponseEx>.CancelledResult, StopToken))
                    .Build();

                // A cancelled result also opens the arena; an OperationCanceledException below
                // returns null without that event.
                if (res.IsCancelled)
                {
                    DispatchBubblingEvent(BRITEVEX.EventBusExtensions.Events.OpenArenaEvent.Default);
                    return null;
                }

                UpdateResponseHolder(res.Result);
                BalanceDeltaCalculator.CalculateBalance(res.Result);
                _machinesEventAggregator.SpinResponse.Raise(res.Result);
                return res.Result;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }
    }
}
