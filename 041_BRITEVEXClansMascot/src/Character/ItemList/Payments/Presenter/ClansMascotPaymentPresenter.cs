/*
 * Runs one mascot purchase as a presenter whose result says whether the item was paid for. On
 * initialization it looks up the view context registered under the character context's id. It then
 * buys the option given in Parameters through the interactor and completes with that flag. If the
 * context is not found, it completes with false and no payment is attempted.
 */
using System.Threading.Tasks;
using SF.Common.UI.ViewContext;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Interactor;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Presenter
{
    internal class ClansMascotPaymentPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotPaymentPresenter));
        
        private readonly Parameters _parameters;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IClansMascotPaymentInteractor _paymentInteractor;
        private readonly IClansMascotCharacterContext _characterContext;

        public ClansMascotPaymentPresenter(
            Parameters parameters,
            IViewContextProvider viewContextProvider,
            IClansMascotPaymentInteractor paymentInteractor,
            IClansMascotCharacterContext characterContext)
        {
            _parameters = parameters;
            _viewContextProvider = viewContextProvider;
            _paymentInteractor = paymentInteractor;
            _characterContext = characterContext;
        }

        protected override async Task OnInitialize()
        {
            if (!_viewContextProvider.TryGet(_characterContext.ViewContextId, out var viewContext))
            {
                Log.Error($"Can not find View context with id = '{_characterContext.ViewContextId}'.");
                Complete(false);
                return;
            }

            // A child of the found context is passed here, and ClansMascotPaymentService.Buy
            // creates a further child from it, so the payment UI runs two levels below the
            // character's context.
            var wasPaid = await _paymentInteractor.Buy(viewContext.CreateChild(), _parameters.PaymentPageInfo);
            Complete(wasPaid);
        }

        /// <summary>
        /// Nothing is acquired by this presenter, so disposal has nothing to release.
        /// </summary>
        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Carries the option chosen by the caller into OnInitialize.
        /// </summary>
        internal class Parameters
        {
            public ClansMascotPaymentPageInfo PaymentPageInfo { get; }

            public Parameters(ClansMascotPaymentPageInfo paymentPageInfo)
            {
                PaymentPageInfo = paymentPageInfo;
            }
        }
    }
}
