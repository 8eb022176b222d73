/*
 * Runs the payment-info update command when initialized and completes with Completed or
 * CompletedWithError, depending on whether the command reports the data as ready.
 */
using System.Threading.Tasks;
using BRITEVEX.Viper;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Command;

namespace BRITEVEX.ClansMascot.Character.Data
{
    internal class PrepareMascotPaymentDataPresenter: PresenterBase<MascotFlowResult>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default
            .GetLogger(nameof(PrepareMascotPaymentDataPresenter));

        private readonly IUpdateClansMascotPaymentInfoCommand _paymentInfoCommand;

        public PrepareMascotPaymentDataPresenter(IUpdateClansMascotPaymentInfoCommand paymentInfoCommand)
        {
            _paymentInfoCommand = paymentInfoCommand;
        }
        
        protected override async Task OnInitialize()
        {   
            // DisposeToken is passed so that the command can be cancelled if the presenter is
            // disposed while it waits.
            var isPaymentInfoReady = await _paymentInfoCommand.Execute(DisposeToken);
            
            // The presenter may already have completed while the command was awaited; returning
            // here avoids completing it a second time.
            if (Completed)
            {
                return;
            }
            
            if (!isPaymentInfoReady)
            {
                Log.Error("Payment info isn't ready.");
                Complete(MascotFlowResult.CompletedWithError);
                return;
            }
            
            Complete(MascotFlowResult.Completed);
        }

        protected override void OnDispose() { }
    }
}
