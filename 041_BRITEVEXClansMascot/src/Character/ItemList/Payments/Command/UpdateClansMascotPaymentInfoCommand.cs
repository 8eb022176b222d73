/*
 * Refreshes the cached clans mascot prices. Execute fetches the priced options from the payment
 * service and returns false, without touching storage, if the stop token was cancelled in the
 * meantime or if no options came back. Otherwise it writes the fetched options into the mutable
 * storage and returns true.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Interactor;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Storage;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Command
{
    public class UpdateClansMascotPaymentInfoCommand : IUpdateClansMascotPaymentInfoCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(UpdateClansMascotPaymentInfoCommand));

        private readonly IClansMascotPaymentService _paymentService;
        private readonly IClansMascotPaymentInfoStorageMutable _paymentInfoStorage;

        public UpdateClansMascotPaymentInfoCommand(
            IClansMascotPaymentService paymentService, 
            IClansMascotPaymentInfoStorageMutable paymentInfoStorage)
        {
            _paymentService = paymentService;
            _paymentInfoStorage = paymentInfoStorage;
        }

        /// <summary>
        /// The token is checked only after GetItemPrices finishes, because that call takes no
        /// token. A cancel during the fetch still waits for it and then discards the result. An
        /// empty array is logged as an error rather than info, and it also yields false.
        /// </summary>
        public async Task<bool> Execute(CancellationToken stopToken)
        {
            var paymentInfo = await _paymentService.GetItemPrices();
            if (stopToken.IsCancellationRequested)
            {
                Log.Info($"Can not {nameof(UpdateClansMascotPaymentInfoCommand)}, stopToken.IsCancellationRequested. == true");
                return false;
            }
            
            if (paymentInfo.Length == 0)
            {
                Log.Error($"Can not {nameof(UpdateClansMascotPaymentInfoCommand)}, payment info array has length = 0.");
                return false;
            }

            // Storage is not cleared first. With ClansMascotPaymentInfoStorage, prices are merged
            // by item id: a returned item replaces its old entry, and items missing from this
            // response stay cached.
            paymentInfo.Each(price =>
            {
                _paymentInfoStorage.SetPaymentInfo(price);
            });
            
            Log.Info("Clans mascot payment info was updated.");
            return true;
        }
    }
}
