/*
 * Builds the ordered list of models that the item scroll view shows. A header model comes first.
 * Then come bonus items, meaning mascot items whose basic id is not among the challenge's item
 * configs. Last come the challenge items, sorted by milestone id. Each item model receives the
 * item built just before it, so the chain crosses from the last bonus item into the first
 * challenge item. Index and the decision to show progress depend on that chain. The header state
 * is chosen from the states of all items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using Monosyne.Scene.V3.UI;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;
using BRITEVEX.ClansMascot.Common.Model;
using BRITEVEX.SkuHandler.API.Factory;

namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    internal class ClanMascotItemScrollModelsBuilder
    {
        #region Const Fields

        /// <summary>
        /// Upper limit on the SKU units kept for each milestone in GetSkuUnitModels.
        /// </summary>
        private const int MaxSupportedSkuAmount = 3;

        #endregion

        #region Static Fields and Constants

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ClanMascotItemScrollModelsBuilder");

        #endregion

        #region Fields

        private readonly ISkuIconFactory _skuIconFactory;

        #endregion

        #region Constructors

        public ClanMascotItemScrollModelsBuilder(ISkuIconFactory skuIconFactory)
        {
            _skuIconFactory = skuIconFactory;
        }

        #endregion

        #region Methods

        public ClansMascotScrollModelBase[] Build(
            ClansMascotInfoModel mascotInfoModel,
            ChallengeFullModel challengeModel,
            Dictionary<ClansMascotItemScrollHeaderState, ClansMascotItemListHeaderTexts> headerTexts,
            ClansMascotPaymentPageInfo[] paymentInfo)
        {
            // Either model missing gives an empty array, so there is no header either.
            if (mascotInfoModel == null || challengeModel == null)
            {
                Log.Error(string.Format("mascotInfoModel is null = {0} and challengeModel is null = {1}", mascotInfoModel == null, challengeModel == null));
                return Array<ClansMascotScrollModelBase>.Empty;
            }

            // The ordering fixes the display order and also the parent of each challenge item,
            // because each item's parent is the item built before it.
            var orderedMascotItemConfigs = mascotInfoModel.MascotChallengeModel.ItemConfigsModel.OrderBy(model => model.MilestoneId).ToArray();
            var result = new List<ClansMascotScrollItemModel>(orderedMascotItemConfigs.Length);

            var mascotChallengeBasicItems = mascotInfoModel.MascotChallengeModel.ItemConfigsModel.Select(model => model.ItemId).ToArray();
            // Bonus items are those whose BasicItemId matches no ItemId in the challenge configs,
            // and they keep their source order.
            var bonusMascotItems = mascotInfoModel.MascotItemsModel.Where(item => !mascotChallengeBasicItems.Contains(item.BasicItemId)).ToArray();


            ClansMascotScrollItemModel previousModel = null; //previous parent branch model
            foreach (var bonusMascotItem in bonusMascotItems)
            {
                var extendModel = CreateExtendItemModel(mascotInfoModel.MascotItemsModel, bonusMascotItem.BasicItemId, paymentInfo);

                // Progress 1 out of goal 1 makes every bonus item count as basic-completed. As a
                // result, the first challenge item after the bonus items can show its progress.
                var basicModel = new ClansMascotBasicItemModel(bonusMascotItem.BasicItemId, 1, 1, new BundleSkuUnitModel[]{}, isBonusItem: true);

                var scrollModel = new ClansMascotScrollItemModel(previousModel, basicModel, extendModel, mascotInfoModel.AssetId);
                result.Add(scrollModel);

                previousModel = scrollModel;
            }


            foreach (var itemConfig in orderedMascotItemConfigs)
            {
                var extendModel = CreateExtendItemModel(mascotInfoModel.MascotItemsModel, itemConfig.ItemId, paymentInfo);

                // Progress and goal come from the challenge for this milestone and decide the
                // item's state in ClansMascotScrollItemModel.
                var progress = challengeModel.GetMilestoneProgress(itemConfig.MilestoneId);
                var goal = challengeModel.GetMilestoneGoal(itemConfig.MilestoneId);
                var skuUnits = GetSkuUnitModels(challengeModel, itemConfig.MilestoneId);

                var basicModel = new ClansMascotBasicItemModel(itemConfig.ItemId, progress, goal, skuUnits);

                var scrollModel = new ClansMascotScrollItemModel(previousModel, basicModel, extendModel, mascotInfoModel.AssetId);
                result.Add(scrollModel);

                previousModel = scrollModel;
            }

            // The header is inserted at position 0, ahead of every item model.
            return InsertHeaderModel(result, headerTexts).ToArray();
        }

        private BundleSkuUnitModel[] GetSkuUnitModels(
            ChallengeFullModel challengeModel,
            int milestoneId)
        {
            // OrderBy on a bool puts false before true, and the sort is stable, so units with
            // SkuId "0" come first and the rest keep their order. For example, ids 5,0,7,0,9
            // become 0,0,5,7,9 and are then cut to 0,0,5.
            BundleSkuUnitModel[] result = challengeModel
                .GetMilestoneFilteredSkuUnits(milestoneId)
                .OrderBy(model => model.SkuId != "0")
                .ToArray();

            // With fewer than 3 units all of them are kept. With no units the loop does not run
            // and an empty array is returned.
            var minAmount = Math.Min(result.Length, MaxSupportedSkuAmount);
            var skus = new List<BundleSkuUnitModel>();

            foreach (var bundleSkuUnitModel in result)
            {
                skus.Add(bundleSkuUnitModel);

                if (skus.Count >= minAmount)
                {
                    break;
                }
            }

            return skus.ToArray();
        }

        /// <summary>
        /// Chooses the header state. AllCompleted applies when every item is in the Extend state.
        /// Otherwise OnlyBasicCompleted applies when every item reached its goal. Otherwise
        /// BasicProgress applies.
        /// </summary>
        private List<ClansMascotScrollModelBase> InsertHeaderModel(
            List<ClansMascotScrollItemModel> models,
            Dictionary<ClansMascotItemScrollHeaderState, ClansMascotItemListHeaderTexts> headerTexts)
        {
            var result = new List<ClansMascotScrollModelBase>(models.Count + 1);

            ClansMascotHeaderModel headerModel = null;
            // For an empty list both counts equal 0, so AllCompleted is chosen.
            if (models.Count(model => model.ItemState == ClanMascotItemScrollState.Extend) == models.Count)
            {
                // The dictionary indexer throws KeyNotFoundException if headerTexts lacks the
                // chosen state, so the caller must supply all three.
                headerModel = new ClansMascotHeaderModel(
                    ClansMascotItemScrollHeaderState.AllCompleted,
                    headerTexts[ClansMascotItemScrollHeaderState.AllCompleted]);
            }
            else if (models.Count(model => model.BasicProgress >= model.BasicGoal) == models.Count)
            {
                headerModel = new ClansMascotHeaderModel(
                    ClansMascotItemScrollHeaderState.OnlyBasicCompleted,
                    headerTexts[ClansMascotItemScrollHeaderState.OnlyBasicCompleted]);
            }

            if (headerModel == null)
            {
                headerModel = new ClansMascotHeaderModel(
                    ClansMascotItemScrollHeaderState.BasicProgress,
                    headerTexts[ClansMascotItemScrollHeaderState.BasicProgress]);
            }

            result.Add(headerModel);
            result.AddRange(models);

            return result;
        }

        private ClansMascotExtendItemModel CreateExtendItemModel(
            ClansMascotItemsModel[] existMascotItems,
            string basicItemId,
            ClansMascotPaymentPageInfo[] paymentInfo)
        {
            // The first entry with a matching basic id wins; later duplicates are ignored.
            var basicItem = existMascotItems.FirstOrDefault(item => item.BasicItemId == basicItemId);
            if (basicItem == null)
            {
                Log.Info($"Doesn't found basic item id = '{basicItemId}' in exist mascot items.");
                // Unknown has an empty id and no timer, so the item cannot reach the Extend state.
                return ClansMascotExtendItemModel.Unknown;
            }

            var extendItemId = basicItem.ExtendItemId;
            if (string.IsNullOrEmpty(extendItemId))
            {
                Log.Error($"Doesn't found extend item id for basic item id = '{basicItemId}' in exist mascot items.");
                return ClansMascotExtendItemModel.Unknown;
            }

            // The extend item counts as bought when it is the item currently active for this basic
            // item.
            var isItemBought = basicItem.ActiveId == extendItemId;
            var priceInfo = GetPrice(extendItemId, paymentInfo);

            return new ClansMascotExtendItemModel(extendItemId, priceInfo, isItemBought);
        }

        private ClansMascotPaymentPageInfo GetPrice(string itemId, ClansMascotPaymentPageInfo[] paymentInfo)
        {
            // Matches by item id; an item without payment data gets
            // ClansMascotPaymentPageInfo.Empty instead of null.
            var info = paymentInfo.FirstOrDefault(data => data.ItemId == itemId);
            if (info == null)
            {
                return ClansMascotPaymentPageInfo.Empty;
            }

            return info;
        }

        #endregion
    }
}
