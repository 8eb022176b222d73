/*
 * Carries the payment pages model and the store bonus model handed to every tile builder during
 * one grid build. The fields are read-only, but builders change the payment page options they
 * refer to by marking them as used.
 */
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;

namespace BRITEVEX.SlotoStore.ViewModel.Builder
{
    public class SlotoStoreGridModelBuilderParam
    {
        public readonly SlotoStorePaymentPagesModel PaymentPagesModel;

        public readonly SlotoStoreStoreBonusModel StoreBonusModel;

        public SlotoStoreGridModelBuilderParam(SlotoStorePaymentPagesModel paymentPagesModel, SlotoStoreStoreBonusModel storeBonusModel)
        {
            PaymentPagesModel = paymentPagesModel;
            StoreBonusModel = storeBonusModel;
        }
    }
}
