/*
 * Fetches the gems-pack payment page template and stores its first payment option as the
 * extra-pick option in the mutable storage that the payment code reads. Execute only delegates to
 * the loader. Each call fetches again and overwrites the stored option. A template with no card
 * holders is logged and turned into an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Storage;
using BRITEVEX.Payments.API.Model;
using static XLog.LogManager;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Command
{
    internal class ElevatorSetupPaymentPageTemplateCommand : IElevatorSetupPaymentPageTemplateCommand
    {
        [NotNull]
        private static readonly global::XLog.Logger Log = Default.GetLogger("ElevatorSetupPaymentPageTemplateCommand");
        [NotNull]
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        [NotNull]
        private readonly IElevatorExtraPickPaymentOptionStorageMutable _paymentsStorage;

        public ElevatorSetupPaymentPageTemplateCommand(
            IPaymentPageTemplateService paymentPageTemplateService,
            IElevatorExtraPickPaymentOptionStorageMutable paymentsStorage
            )
        {
            _paymentPageTemplateService = paymentPageTemplateService;
            _paymentsStorage = paymentsStorage;
        }

        public async Task<Unit> Execute(CancellationToken token)
        {
            await LoadExtraPickPaymentOption(token);

            return Unit.Nothing;
        }

        /// <summary>
        /// The request asks for the GemsPack page only, with None as the second page type. If the
        /// token is cancelled after the await, storage is left untouched and the method still
        /// returns normally instead of throwing.
        /// </summary>
        private async Task<Unit> LoadExtraPickPaymentOption(CancellationToken token)
        {
            var pageType = new List<PaymentPageType> { PaymentPageType.GemsPack }.ToArray();
            var paymentPage = await _paymentPageTemplateService.GetPaymentPage(pageType, PaymentPageType.None);
            if (!token.IsCancellationRequested)
            {
                if (paymentPage.CardHolders.Length == 0)
                {
                    Log.Error("Emty payment page template!");
                    throw new Exception("Emty payment page template");
                }
                
                // Takes the first option of the first card of the first card holder. A missing
                // level anywhere on that path falls back to PaymentPageTemplateOptionModel.Empty,
                // so storage is never set to null here.
                var paymentOption = paymentPage.CardHolders?.FirstOrDefault()?.Cards?.FirstOrDefault()?.Options?.FirstOrDefault() 
                                           ?? PaymentPageTemplateOptionModel.Empty;
                _paymentsStorage.Model = paymentOption;
            }
            return Unit.Nothing;
        }
    }
}
