/*
 * Builds and refreshes EvroTecStoreModel from a payment page template. Each group's week benefit
 * and prices decide whether its second (upgrade) page is available, and each purchase type gets a
 * button state from page availability, balance and full-upgrade status. BuildModel runs once and
 * creates the ButtonParams list. UpdateModel compares the new offers with the stored ones to mark
 * page transitions as Opening or Closing before replacing them, then recomputes the derived fields
 * and updates the existing buttons in place. The order of steps matters because later steps read
 * fields that earlier ones write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.InGameStore.Model.EvroTec
{
    public class EvroTecStoreModelBuilder : StoreModelBuilderBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(EvroTecStoreModelBuilder));

        protected virtual CurrencyId Currency => CurrencyId.Coins;

        public override IStoreModel BuildModel(PaymentPageTemplateModel pageTemplateModel,
            IDictionary<CurrencyId, double> balances)
        {
            var offers = PrepareOffers(pageTemplateModel);
            // Any count other than four stops the build and returns null, so callers must handle a
            // missing model.
            if (!HasPredefinedAmountOfOffers(offers))
            {
                return null;
            }

            var storeModel = GetStoreModel(offers, balances);
            UpdateWeeksAmount(storeModel);
            // Page states must be set before UpdatePagesAvailability and UpdatePagesParams, which
            // read them; a fresh build only yields Open or Closed, so both page ids come out as 0
            // here.
            UpdateUpgradePagesInitState(storeModel);
            UpdatePagesAvailability(storeModel);
            UpdatePagesParams(storeModel);
            CreateButtonsParams(storeModel);

            return storeModel;
        }

        protected virtual bool HasPredefinedAmountOfOffers(List<OfferModel> offers)
        {
            return offers.Count == EvroTecStoreConfigConstants.PredefinedOffersAmount;
        }

        /// <summary>
        /// Factory hook, so a subclass can return a derived model type.
        /// </summary>
        protected virtual EvroTecStoreModel GetStoreModel(List<OfferModel> offers, IDictionary<CurrencyId, double> balances)
        {
            return new EvroTecStoreModel(offers, balances);
        }

        public override void UpdateModel(IStoreModel storeModel, PaymentPageTemplateModel pageTemplateModel)
        {
            var evroTecStoreModel = CastToEvroTecStoreModel(storeModel);
            var offers = PrepareOffers(pageTemplateModel);
            // Must run before UpdateOffers, because it compares the still-stored old offers with
            // the new ones; a change in availability becomes Opening or Closing.
            UpdateUpgradePagesState(evroTecStoreModel, offers);
            // UpdateOffers raises OnUpdate before the weeks, availability, page ids and button
            // states below are refreshed, so handlers at that moment still see the old derived
            // values.
            evroTecStoreModel.UpdateOffers(offers);
            UpdateWeeksAmount(evroTecStoreModel);
            UpdatePagesAvailability(evroTecStoreModel);
            UpdatePagesParams(evroTecStoreModel);
            // Updates the existing ButtonParams in place rather than creating a new list, so it
            // relies on BuildModel having created them.
            UpdateButtonsParams(evroTecStoreModel);
        }

        /// <summary>
        /// Weeks are read only from the first position of each group; e.g. a 21-day benefit gives 3
        /// weeks, the text "THREE", not one-week and not fully upgraded, while 49 days gives 7 and
        /// marks the group fully upgraded.
        /// </summary>
        private static void UpdateWeeksAmount(EvroTecStoreModel storeModel)
        {
            var funTimeWeeks = GetOfferWeeks(storeModel.Offers, EvroTecStoreConfigConstants.FunTimeOfferPositionIds[0]);
            storeModel.FunTimeWeeks = EvroTecStoreConfigConstants.WeeksAmount[funTimeWeeks];
            storeModel.IsFunTimeOneWeek = funTimeWeeks <= 1;
            storeModel.IsFunTimeFullyUpgraded = funTimeWeeks == EvroTecStoreConfigConstants.MaxFunTimeWeeks;

            var gameManiaWeeks =
                GetOfferWeeks(storeModel.Offers, EvroTecStoreConfigConstants.GameManiaOfferPositionIds[0]);
            storeModel.GameManiaWeeks = EvroTecStoreConfigConstants.WeeksAmount[gameManiaWeeks];
            storeModel.IsGameManiaOneWeek = gameManiaWeeks <= 1;
            storeModel.IsGameManiaFullyUpgraded = gameManiaWeeks == EvroTecStoreConfigConstants.MaxGameManiaWeeks;
        }

        /// <summary>
        /// Returns whole weeks from the calendar-event benefit whose SkuId matches the one compared
        /// below; it returns 0 when the offer or that benefit is missing or covers fewer than seven
        /// days, and integer division drops leftover days, e.g. 10 days give 1.
        /// </summary>
        private static int GetOfferWeeks(List<OfferModel> offers, int offerPositionId)
        {
            var result = 0;
            var offer = offers.FirstOrDefault(o => o.PositionId == offerPositionId);
            if (offer != null && offer.PaymentOptions.MainBenefits.Length > 0)
            {
                var benefit = offer.PaymentOptions.MainBenefits.FirstOrDefault(b => b.SkuId == (SkuId) 150)
                    ?.GetBenefitData<PaymentPageTemplateBenefitDataCalendarEventModel>();
                if (benefit != null && benefit.Amount >= EvroTecStoreConfigConstants.DaysOfWeek)
                {
                    result = benefit.Amount / EvroTecStoreConfigConstants.DaysOfWeek;
                }
            }

            return result;
        }

        /// <summary>
        /// A missing offer yields cost 0, which IsCostAccessible then treats as affordable with any
        /// non-negative balance.
        /// </summary>
        protected static double GetCostByPositionId(List<OfferModel> offers, int positionId)
        {
            var offer = offers.FirstOrDefault(o => o.PositionId == positionId);
            return offer?.Cost ?? 0;
        }

        /// <summary>
        /// A group's second page counts as available while it is Open or Opening, and not while it
        /// is Closing.
        /// </summary>
        private static void UpdatePagesAvailability(EvroTecStoreModel storeModel)
        {
            storeModel.IsFunTimeSecondPageAvailable =
                storeModel.FunTimeUpgradePageState == StorePageState.Open ||
                storeModel.FunTimeUpgradePageState == StorePageState.Opening;
            storeModel.IsGameManiaSecondPageAvailable =
                storeModel.GameManiaUpgradePageState == StorePageState.Open ||
                storeModel.GameManiaUpgradePageState == StorePageState.Opening;
        }

        /// <summary>
        /// The initial state is only Open or Closed; the transitional states come only from
        /// UpdateUpgradePagesState.
        /// </summary>
        private void UpdateUpgradePagesInitState(EvroTecStoreModel storeModel)

        {
            storeModel.FunTimeUpgradePageState = IsFunTimeSecondPageAvailable(storeModel.Offers)
                ? StorePageState.Open
                : StorePageState.Closed;
            storeModel.GameManiaUpgradePageState = IsGameManiaSecondPageAvailable(storeModel.Offers)
                ? StorePageState.Open
                : StorePageState.Closed;
        }

        /// <summary>
        /// For each group, a change in availability between stored and new offers gives Opening
        /// (became available) or Closing (stopped being available); otherwise the state settles to
        /// Open or Closed. E.g. old FunTime prices 0 and 100 and new prices 50 and 100 turn Closed
        /// into Opening, and a later update with the same offers turns it into Open.
        /// </summary>
        private void UpdateUpgradePagesState(EvroTecStoreModel storeModel, List<OfferModel> newOffers)
        {
            var funTimeState = IsFunTimeSecondPageAvailable(newOffers);
            if (IsFunTimeSecondPageAvailable(storeModel.Offers) != funTimeState)
            {
                storeModel.FunTimeUpgradePageState = funTimeState
                    ? StorePageState.Opening
                    : StorePageState.Closing;
            }
            else
            {
                storeModel.FunTimeUpgradePageState = IsFunTimeSecondPageAvailable(newOffers)
                    ? StorePageState.Open
                    : StorePageState.Closed;
            }

            var gameManiaState = IsGameManiaSecondPageAvailable(newOffers);
            if (IsGameManiaSecondPageAvailable(storeModel.Offers) != gameManiaState)
            {
                storeModel.GameManiaUpgradePageState = gameManiaState
                    ? StorePageState.Opening
                    : StorePageState.Closing;
            }
            else
            {
                storeModel.GameManiaUpgradePageState = IsGameManiaSecondPageAvailable(newOffers)
                    ? StorePageState.Open
                    : StorePageState.Closed;
            }
        }

        /// <summary>
        /// Closing gives page id 2, Opening gives 1, and Open or Closed give 0.
        /// </summary>
        private static void UpdatePagesParams(EvroTecStoreModel storeModel)
        {
            switch (storeModel.FunTimeUpgradePageState)
            {
                case StorePageState.Closing:
                    storeModel.FunTimePageId = 2;
                    break;
                case StorePageState.Opening:
                    storeModel.FunTimePageId = 1;
                    break;
                default:
                    storeModel.FunTimePageId = 0;
                    break;
            }

            switch (storeModel.GameManiaUpgradePageState)
            {
                case StorePageState.Closing:
                    storeModel.GameManiaPageId = 2;
                    break;
                case StorePageState.Opening:
                    storeModel.GameManiaPageId = 1;
                    break;
                default:
                    storeModel.GameManiaPageId = 0;
                    break;
            }
        }

        /// <summary>
        /// Creates one ButtonParams for each value of EvroTecPurchaseTypeEnum, with the old price
        /// left at 0, so no discount is shown.
        /// </summary>
        private void CreateButtonsParams(EvroTecStoreModel storeModel)
        {
            var buttonsParams = new List<ButtonParams>();
            foreach (EvroTecPurchaseTypeEnum purchaseType in Enum.GetValues(typeof(EvroTecPurchaseTypeEnum)))
            {
                var cost = GetCostForType(purchaseType, storeModel.Offers);
                var isPageAvailable = IsPageAvailable(purchaseType, storeModel.IsFunTimeSecondPageAvailable,
                    storeModel.IsGameManiaSecondPageAvailable);
                var isCostAccessible = IsCostAccessible(cost, purchaseType, storeModel.CoinsBalance,
                    storeModel.GemsBalance);
                var isButtonHide = IsButtonHide(purchaseType, storeModel.IsFunTimeFullyUpgraded,
                    storeModel.IsGameManiaFullyUpgraded);

                buttonsParams.Add(new ButtonParams((int)purchaseType, GetButtonState(isPageAvailable, isCostAccessible, isButtonHide), cost));
            }

            storeModel.ButtonsParams = buttonsParams;
        }

        /// <summary>
        /// Recomputes state and cost for each purchase type and writes them into the matching
        /// existing button; a type without a button is skipped, and each update resets OldCost to
        /// 0.
        /// </summary>
        public override void UpdateButtonsParams(IStoreModel storeModel)
        {
            var evroTecStoreModel = CastToEvroTecStoreModel(storeModel);
            if (evroTecStoreModel == null)
            {
                return;
            }

            foreach (EvroTecPurchaseTypeEnum purchaseType in Enum.GetValues(typeof(EvroTecPurchaseTypeEnum)))
            {
                var cost = GetCostForType(purchaseType, storeModel.Offers);
                var isPageAvailable = IsPageAvailable(purchaseType, evroTecStoreModel.IsFunTimeSecondPageAvailable,
                    evroTecStoreModel.IsGameManiaSecondPageAvailable);
                var isCostAccessible = IsCostAccessible(
                    cost,
                    purchaseType,
                    evroTecStoreModel.CoinsBalance,
                    evroTecStoreModel.GemsBalance);
                var isButtonHide = IsButtonHide(
                    purchaseType,
                    evroTecStoreModel.IsFunTimeFullyUpgraded,
                    evroTecStoreModel.IsGameManiaFullyUpgraded);

                var purchaseTypeInt = (int)purchaseType;
                var buttonParam = storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseTypeInt);
                buttonParam?.Update(
                    GetButtonState(isPageAvailable, isCostAccessible, isButtonHide),
                    cost);
            }
        }

        /// <summary>
        /// Logs an error and returns null when the model is of another type; UpdateButtonsParams
        /// checks for that null.
        /// </summary>
        private static EvroTecStoreModel CastToEvroTecStoreModel(IStoreModel storeModel)
        {
            var evroTecStoreModel = storeModel as EvroTecStoreModel;
            if (!(storeModel is EvroTecStoreModel))
            {
                Log.Error($"Can not cast {nameof(IStoreModel)} to {nameof(EvroTecStoreModel)}");
            }

            return evroTecStoreModel;
        }

        /// <summary>
        /// Only upgrade buttons can hide, once their group reaches the maximum week count.
        /// </summary>
        private static bool IsButtonHide(EvroTecPurchaseTypeEnum type, bool isFunTimeFullyUpgraded,
            bool isGameManiaFullyUpgraded)
        {
            switch (type)
            {
                case EvroTecPurchaseTypeEnum.FunTimeUpgrade:
                    return isFunTimeFullyUpgraded;
                case EvroTecPurchaseTypeEnum.GameManiaUpgrade:
                    return isGameManiaFullyUpgraded;
                default:
                    return false;
            }
        }

        /// <summary>
        /// FunPoints and upgrade purchases are checked against coins, and gem purchases against
        /// gems; the comparison is inclusive, so a cost equal to the balance counts as affordable.
        /// </summary>
        private static bool IsCostAccessible(double cost, EvroTecPurchaseTypeEnum type, double coinsBalance, double gemsBalance)
        {
            switch (type)
            {
                case EvroTecPurchaseTypeEnum.FunTimeFunPoints:
                case EvroTecPurchaseTypeEnum.FunTimeUpgrade:
                case EvroTecPurchaseTypeEnum.GameManiaFunPoints:
                case EvroTecPurchaseTypeEnum.GameManiaUpgrade:
                    return cost <= coinsBalance;
                case EvroTecPurchaseTypeEnum.FunTimeGems:
                case EvroTecPurchaseTypeEnum.GameManiaGems:
                    return cost <= gemsBalance;
                default:
                    return false;
            }
        }

        /// <summary>
        /// FunPoints buttons are usable only while their group's second page is unavailable, and
        /// gem and upgrade buttons only while it is available, so a group's first-page and
        /// second-page buttons are never usable together.
        /// </summary>
        private static bool IsPageAvailable(EvroTecPurchaseTypeEnum type, bool isFunTimeSecondPageAvailable,
            bool isGameManiaSecondPageAvailable)
        {
            switch (type)
            {
                case EvroTecPurchaseTypeEnum.FunTimeFunPoints:
                    return !isFunTimeSecondPageAvailable;
                case EvroTecPurchaseTypeEnum.FunTimeGems:
                case EvroTecPurchaseTypeEnum.FunTimeUpgrade:
                    return isFunTimeSecondPageAvailable;
                case EvroTecPurchaseTypeEnum.GameManiaFunPoints:
                    return !isGameManiaSecondPageAvailable;
                case EvroTecPurchaseTypeEnum.GameManiaGems:
                case EvroTecPurchaseTypeEnum.GameManiaUpgrade:
                    return isGameManiaSecondPageAvailable;
                default:
                    return false;
            }
        }

        protected virtual double GetCostForType(EvroTecPurchaseTypeEnum type, List<OfferModel> offers)
        {
            return GetCostByPositionId(offers, EvroTecStoreConfigConstants.GetPositionId(type));
        }

        /// <summary>
        /// Precedence is page availability, then hiding, then affordability: an unavailable page
        /// gives Disabled even for a button that would be hidden, and a visible button is Active
        /// when affordable and Inactive otherwise.
        /// </summary>
        private static ButtonStateEnum GetButtonState(bool isPageAvailable, bool isCostAccessible, bool isButtonHide)
        {
            if (!isPageAvailable)
            {
                return ButtonStateEnum.Disabled;
            }

            if (isButtonHide)
            {
                return ButtonStateEnum.Hide;
            }

            if (isCostAccessible)
            {
                return ButtonStateEnum.Active;
            }

            return ButtonStateEnum.Inactive;
        }

        /// <summary>
        /// The second page is available when both GameMania positions have a positive price, or
        /// when the first position's week count has reached the maximum; e.g. prices 100 and 0 with
        /// 7 weeks still count as available.
        /// </summary>
        protected virtual bool IsGameManiaSecondPageAvailable(List<OfferModel> offers)
        {
            var isMaxGameManiaWeeks =
                GetOfferWeeks(offers, EvroTecStoreConfigConstants.GameManiaOfferPositionIds[0]) ==
                EvroTecStoreConfigConstants.MaxGameManiaWeeks;

            return
                offers.Count(o => EvroTecStoreConfigConstants.GameManiaOfferPositionIds.Contains(o.PositionId) && o.Cost>0) ==
                EvroTecStoreConfigConstants.GameManiaOfferPositionIds.Length ||
                isMaxGameManiaWeeks;
        }

        /// <summary>
        /// Same rule as the GameMania check, applied to FunTime positions 1 and 2.
        /// </summary>
        protected virtual bool IsFunTimeSecondPageAvailable(List<OfferModel> offers)
        {
            var isMaxFunTimeWeeks =
                GetOfferWeeks(offers, EvroTecStoreConfigConstants.FunTimeOfferPositionIds[0]) ==
                EvroTecStoreConfigConstants.MaxFunTimeWeeks;

            return offers.Count(o => EvroTecStoreConfigConstants.FunTimeOfferPositionIds.Contains(o.PositionId) && o.Cost>0) ==
                   EvroTecStoreConfigConstants.FunTimeOfferPositionIds.Length || isMaxFunTimeWeeks;
        }

        /// <summary>
        /// Returns null when no button has that purchase type.
        /// </summary>
        public ButtonParams GetButtonParam(int purchaseType, List<ButtonParams> buttonsParams)
        {
            return buttonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType);
        }

        /// <summary>
        /// Marks the button as accepted while a purchase is in progress, and UpdateAfterPurchase
        /// clears the flag; an unknown purchase type is ignored.
        /// </summary>
        public override void UpdateAfterPurchaseStarted(IStoreModel storeModel, int purchaseType)
        {
            var buttonParam = storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType);
            buttonParam?.SetAsAccepted(true);
        }

        public override void UpdateAfterPurchase(IStoreModel storeModel, int purchaseType)
        {
            var buttonParam = storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType);
            buttonParam?.SetAsAccepted(false);
        }
    }
}
