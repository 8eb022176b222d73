/*
 * Wraps a StampRewardModel for the mini-game presenter, exposing the previous and current game's
 * items, stamp counts, game-type flags, id lookups and max coin prizes. Each member reads the
 * model again on every access.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Model;

namespace BRITEVEX.StampCards.View.Reward.Presenter
{
    public class StampMiniGamePresenterParameters : IStampMiniGameBottomPanelParameters
    {
        /// <summary>
        /// Модель полных данных для штампа
        /// </summary>
        public StampRewardModel StampRewardModel { get; }

        public StampMiniGamePresenterParameters(StampRewardModel stampRewardModel)
        {
            StampRewardModel = stampRewardModel;
        }

        #region Models

        public StampMiniGameItemModel[] PreviousItems
        {
            get { return StampRewardModel.PreviousGame.Items; }
        }

        public StampMiniGameItemModel[] CurrentItems
        {
            get { return StampRewardModel.CurrentGame.Items; }
        }

        public int StampsAmount
        {
            get { return StampRewardModel.StampsAmount; }
        }

        public StampType[] StampsTypes
        {
            get { return StampRewardModel.StampTypes; }
        }

        public int PreviousStamps
        {
            get { return StampRewardModel.PreviousStamps; }
        }

        public int GrantedStamps
        {
            get { return StampRewardModel.GrantedStampsAmount; }
        }

        /// <summary>
        /// Filtered lazily, so each enumeration re-runs the Where over the current items.
        /// </summary>
        public IEnumerable<StampMiniGameItemModel> CurrentGoldItems
        {
            get { return this.CurrentItems.Where(item => item.ItemType == StampMiniGameItemType.Gold); }
        }

        public IEnumerable<StampMiniGameItemModel> PreviousGoldItems
        {
            get { return this.PreviousItems.Where(item => item.ItemType == StampMiniGameItemType.Gold); }
        }

        public string MinigameId
        {
            get { return StampRewardModel.MinigameId; }
        }

        #endregion

        /// <summary>
        /// Zero-based index of the last filled stamp: previous 2 and granted 1 give 3 current
        /// stamps and index 2, and with no stamps it is -1.
        /// </summary>
        public int GetCurrentStampsIndex()
        {
            return GetCurrentStamps() - 1;
        }

        /// <summary>
        /// The three game-type flags each compare the current game's single type, so at most one of
        /// them is true.
        /// </summary>
        public bool IsRestoring
        {
            get { return StampRewardModel.CurrentGame.GameType == StampMiniGameType.Restoring; }
        }

        public bool IsPreview
        {
            get { return StampRewardModel.CurrentGame.GameType == StampMiniGameType.Preview; }
        }

        public bool IsRegular
        {
            get { return StampRewardModel.CurrentGame.GameType == StampMiniGameType.Regular; }
        }

        public int GetCurrentStamps()
        {
            var previousStamps = StampRewardModel.PreviousStamps;
            var grantedStamps = StampRewardModel.GrantedStampsAmount;
            return previousStamps + grantedStamps;
        }

        /// <summary>
        /// Returns the first item with the id, or StampMiniGameItemModel.Empty when none matches;
        /// GetCurrentItemById does the same over the current items.
        /// </summary>
        public StampMiniGameItemModel GetPreviousItemById(int itemId)
        {
            return this.PreviousItems.FirstOrDefault(item => item.ItemId == itemId) ?? StampMiniGameItemModel.Empty;
        }

        public StampMiniGameItemModel GetCurrentItemById(int itemId)
        {
            return this.CurrentItems.FirstOrDefault(item => item.ItemId == itemId) ?? StampMiniGameItemModel.Empty;
        }

        public long GetPrevMaxCoinsPrize()
        {
            return StampRewardModel.PreviousGame.GetMaxCoinsPrize();
        }

        public long GetCurrentMaxCoinsPrize()
        {
            return StampRewardModel.CurrentGame.GetMaxCoinsPrize();
        }
    }
}
