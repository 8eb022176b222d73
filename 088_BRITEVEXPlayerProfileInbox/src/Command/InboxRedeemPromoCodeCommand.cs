/*
 * Redeems an inbox promo code through the RedeemPromoCode command. On success, it asks to open the
 * payment page that matches the promo code's reward type, with the QR code popup as the
 * transaction source.
 */
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common.Controllers.Infra;
using BRITEVEX.PlayerProfile.Inbox.Command.Interface;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.PromoCodes.API.Model.Param;

namespace BRITEVEX.PlayerProfile.Inbox.Command
{
    public class InboxRedeemPromoCodeCommand : IInboxRedeemPromoCodeCommand
    {
        readonly GenericCommandProxy _commandProxy;

        public InboxRedeemPromoCodeCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }
        
        public async Task<InboxGiftCollectionResult> Execute(ControllerBase controller,
            InboxPromoCodeInnerModel promoCodeItem)
        {
            var result = new InboxGiftCollectionResult();
            var isPromoCodeRedeemed = await _commandProxy.Execute("PromoCodesEventBusTopic",
                "RedeemPromoCode",
                new RedeemPromoCodeParam
                {
                    Controller = controller,
                    PromoCode = promoCodeItem.Model
                });

            // Success is judged by comparing the returned model with PromoCodeModel.Empty; a
            // failed redemption leaves CloseRequest null.
            result.IsCollected = isPromoCodeRedeemed != PromoCodeModel.Empty;
            
            if(result.IsCollected)
            {
                result.CloseRequest = new PlayerProfileOpenPaymentPageRequest(
                    GetPaymentPageTypeByRewardType(promoCodeItem.Model.RewardType),
                    Payments.API.Model.TransactionSourceType.OpenedFromQrCodePopup);
            }
            
            return result;
        }

        /// <summary>
        /// Maps each reward type to its payment page; for example, LuckySpinStarterPack opens
        /// WheelSpinStarterPack. Any type not listed falls back to WizardEnergyRush, the same page
        /// as the WizardEnergyRush case.
        /// </summary>
        static Payments.API.Model.PaymentPageType GetPaymentPageTypeByRewardType(RewardType rewardType)
        {
            switch(rewardType)
            {
                case RewardType.WizardEnergyRush:
                    return Payments.API.Model.PaymentPageType.WizardEnergyRush;
                case RewardType.LuckySpinStarterPack:
                    return Payments.API.Model.PaymentPageType.WheelSpinStarterPack;
                case RewardType.AssistantStarterPack:
                    return Payments.API.Model.PaymentPageType.AssistantStarterPack;
                default:
                    return Payments.API.Model.PaymentPageType.WizardEnergyRush;
            }
        }
    }
}
