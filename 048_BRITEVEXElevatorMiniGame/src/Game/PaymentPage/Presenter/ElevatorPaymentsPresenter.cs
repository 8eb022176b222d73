/*
 * Control runs through one chain started in OnInitialize, which returns at once: load the price
 * option, make the purchase in the presenter's view context, then complete with the mapped result.
 * A failure at any step goes to ShowError instead. Child view contexts created for errors are kept
 * and disposed together with the presenter.
 */
using System;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System.Collections.Generic;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Ext;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Presenter
{
    /// <summary>
    /// Loads the extra-pick price, runs the purchase and completes with KeepPlaying or Nothing.
    /// </summary>
    internal class ElevatorPaymentsPresenter
        : PresenterBase<ElevatorMiniGameActionResult>
    {
        private readonly IElevatorPaymentsInteractor _interactor;
        [NotNull]
        private readonly IViewContext _viewContext;

        /// <summary>
        /// Holds each child view context created for an error so that OnDispose can dispose them.
        /// The list grows by one for every error shown.
        /// </summary>
        private readonly List<IDisposable> _subcriptions = new List<IDisposable>(); 

        public ElevatorPaymentsPresenter(
            IElevatorPaymentsInteractor interactor,
            [NotNull] IViewContext viewContext
            )
        {
            _interactor = interactor;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(LoadPaymentPageTemplate)
                .Then(__ => 
                        CreatePurchase()
                    , DisposeToken)
                .Then(result => CompletePayment(result), DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> CompletePayment(ElevatorMiniGameActionResult result)
        {
            Complete(result);

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> LoadPaymentPageTemplate()
        {
            await _interactor.LoadExtraPickPaymentOption(DisposeToken);

            return Unit.Nothing;
        }

        /// <summary>
        /// A true result from the interactor, meaning the extra pick was paid, gives KeepPlaying.
        /// False, whether from cancellation or any unsuccessful spend, gives Nothing.
        /// </summary>
        private async Task<ElevatorMiniGameActionResult> CreatePurchase()
        {
            var purchased = await _interactor.MakePurchase(_viewContext, DisposeToken);

            return purchased ? ElevatorMiniGameActionResult.KeepPlaying : ElevatorMiniGameActionResult.Nothing;
        }

        /// <summary>
        /// The error presenter gets a fresh child of the view context rather than the context
        /// itself. Completion with Nothing waits until that error presenter finishes.
        /// </summary>
        private void ShowError(Exception exception)
        {
            var errorViewContext = _viewContext.CreateChild();
            _subcriptions.Add(errorViewContext);
            AddChild<ErrorPresenter, IViewContext, Exception>(errorViewContext, exception)
                .Observe()
                .Then(() => { Complete(ElevatorMiniGameActionResult.Nothing); }, DisposeToken);
        }

        /// <summary>
        /// Disposes every stored context and then clears the list, so a repeated call does not
        /// dispose them again.
        /// </summary>
        private void Unsubscribe()
        {
            _subcriptions.DisposeAll();
            _subcriptions.Clear();
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }
    }

}
