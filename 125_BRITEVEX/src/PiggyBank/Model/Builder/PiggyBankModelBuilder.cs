/*
 * Builds a TwoPiggiesModel from the two-piggies response. The first piggy becomes the cash model,
 * and the cap flag decides whether its capacity is used. The second piggy becomes the lucky-coin
 * model, whose cap is always considered.
 */
using PiggyBankApi = BRITEVEX.PiggyBank.Api;
using ModelApi = BRITEVEX.PiggyBank.API.Model;
using Monosyne.Ext;
using XLog;
using SF.Common.Logging;

namespace BRITEVEX.PiggyBank.Model.Builder
{
    public static class PiggyBankModelBuilder
    {
        private const float Precision = 1e-5f;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PiggyBankModelBuilder));

        public static ModelApi.TwoPiggiesModel BuildTwoPiggiesModel(PiggyBankApi.Dto.GetTwoPiggiesResponseDto dto, bool isCapEnabled)
        {
            var model = new ModelApi.TwoPiggiesModel();
            SetupPiggyModel(model, ModelApi.PiggyType.Cash, dto.firstPiggy, isCapEnabled);
            SetupPiggyModel(model, ModelApi.PiggyType.LuckyCoin, dto.secondPiggy, true);
            return model;
        }
        
        private static void SetupPiggyModel(ModelApi.TwoPiggiesModel piggyBankModels, ModelApi.PiggyType type, PiggyBankApi.Dto.GetPiggyBankResponse response, bool isCapEnabled)
        {
            // A null response leaves that piggy type unset in the model.
            if (response == null)
            {
                Log.Info(LogCategory.Api | LogCategory.Feature, $"{nameof(SetupPiggyModel)} - Response is null for {type} type");
                return;
            }

            // PromotionBalance falls back to balance only when the promotional balance is exactly
            // 0. The multiplier is scaled by 100, so 0.25 becomes 25.
            var model = new ModelApi.PiggyBankModel
            {
                PromotionBalance = response.promotionBalance.Equals(0) ? response.balance : response.promotionBalance,
                PromoCodeMultiplier = response.promocodeMultiplier * 100,
                Goal = response.goal
            };

            // Capacity is set only when the cap flag is on and piggyCap exceeds 1e-5.
            if (GetPiggyBankCapEnabled(response, isCapEnabled))
                model.Capacity = response.piggyCap;

            // Balance is written only when it differs from the new model's initial Balance by more
            // than Precision.
            if (System.Math.Abs(model.Balance - response.balance) > Precision)
                model.Balance = response.balance;

            piggyBankModels.SetModel(type, model);
        }

        private static bool GetPiggyBankCapEnabled(PiggyBankApi.Dto.GetPiggyBankResponse response, bool isCapEnabled) => 
            isCapEnabled && response.piggyCap > Precision;
    }
}
