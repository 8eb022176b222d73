/*
 * Shows an error after a failed machine operation. On initialization it first runs the
 * interactor's recovery logic, then adds a child presenter chosen by exception type and waits for
 * that child to finish. A NoResponseException gets the network error presenter, and any other
 * exception gets the generic trophy machine popup. The presenter completes whether the child
 * finishes normally or the wait throws, so the flow goes on either way.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using ApiCommunication.Network;
using BRITEVEX.FeatureMachineCommon.ErrorHandling;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandling;

namespace BRITEVEX.TrophyMachine.ErrorHandling
{
    internal class TrophyMachineErrorPresenter : PresenterBase
    {
        readonly Exception _exception;
        readonly IMachineErrorInteractor _interactor;

        public TrophyMachineErrorPresenter(MachineErrorPresenterParameters parameters, IMachineErrorInteractor interactor)
        {
            _exception = parameters.Exception;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Recovery runs before the popup is requested, so it has already happened even if
            // showing the error later fails.
            _interactor.RunRecoveryLogic();

            Observable
                .FromAsync(() => ShowError(_exception))
                .Then(Complete, DisposeToken)
                .Catch(_ =>
                    {
                        Complete();
                    },
                    Unit.Nothing,
                    DisposeToken);

            return TaskUtils.CompletedTask;
        }

        [UsedImplicitly]
        async Task<Unit> ShowError(Exception exception)
        {
            await SelectErrorPresenter(exception).Observe();
            return Unit.Nothing;
        }

        PresenterBase SelectErrorPresenter(Exception exception)
        {
            if (exception is NoResponseException)
            {
                return AddChild<NetworkErrorPresenter>();
            }

            return AddChild<TrophyMachineGenericErrorPresenter>();
        }

        protected override void OnDispose()
        {
        }
    }
}
