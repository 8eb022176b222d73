/*
 * Gives the presenter layer one entry point for the mascot shop. GetPaymentInfo reads the prices
 * currently held in the read-only storage without fetching anything, so it reflects only what an
 * update last wrote. Buy forwards the purchase to the payment service and returns its success
 * flag.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Storage;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Interactor
{
    internal class ClansMascotPaymentInteractor : IClansMascotPaymentInteractor
    {
        private readonly IClansMascotPaymentInfoStorage _paymentInfoStorage;
        private readonly IClansMascotPaymentService _paymentService;
        
        public ClansMascotPaymentInteractor(IClansMascotPaymentInfoStorage paymentInfoStorage, IClansMascotPaymentService paymentService)
        {            
            _paymentInfoStorage = paymentInfoStorage;
            _paymentService = paymentService;
        }
        
        public ClansMascotPaymentPageInfo[] GetPaymentInfo()
        {
            return _paymentInfoStorage.GetPaymentInfo();
        }
        
        /// <summary>
        /// The view context is passed on as received; ClansMascotPaymentService creates its own
        /// child context from it.
        /// </summary>
        public async Task<bool> Buy(IViewContext viewContext, ClansMascotPaymentPageInfo paymentOption)
        {
            return await _paymentService.Buy(viewContext, paymentOption);
        }
    }
}
