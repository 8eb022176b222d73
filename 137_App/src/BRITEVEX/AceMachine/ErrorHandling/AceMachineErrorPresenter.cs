// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using ApiCommunication.Network;
using BRITEVEX.AceMachine.ErrorHandling;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandling;

namespace BRITEVEX.AceMachine.ErrorHandling
{
    /// <summary>
    /// Shows one ace machine failure to the player. The presenter completes once that error popup
    /// is done, whether it closed normally or failed.
    /// </summary>
    internal class AceMachineErrorPresenter : PresenterBase
    {
        readonly Exception _exception;
        readonly IAceMachineErrorInteractor _interactor;

        public AceMachineErrorPresenter(AceMachineErrorPresenterParameters parameters, IAceMachineErrorInteractor interactor)
        {
            _exception = parameters.Exception;
            _interactor = interactor;
        }

        /// <summary>
        /// Recovery logic runs before any popup is shown. Showing the popup is then followed
        /// asynchronously, so initialization returns at once. If showing the popup fails, the Catch
        /// swallows the failure and still calls Complete.
        /// </summary>
        protected override Task OnInitialize()
        {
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

        /// <summary>
        /// A NoResponseException gets the network error presenter. Any other exception, or a null
        /// one (which fails the type test), gets the generic popup.
        /// </summary>
        PresenterBase SelectErrorPresenter(Exception exception)
        {
            if (exception is NoResponseException)
            {
                return AddChild<NetworkErrorPresenter>();
            }

            return AddChild<AceMachineGenericErrorPresenter>();
        }

        protected override void OnDispose()
        {
        }
    }
}
