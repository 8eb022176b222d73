/*
 * One item row in the mascot scroll view. It joins a basic item model, an extend item model and a
 * link to the row before it. ItemState is worked out from basic completion, extend purchase and
 * the parent's completion. It is refreshed only in the constructor and in SetItemBought. Button
 * changes from the extend model are raised again together with this row.
 */
using System;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    public class ClansMascotScrollItemModel : ClansMascotScrollModelBase
    {
        #region Events

        public event Action ItemBought = () => { };

        public event Action<ClansMascotTryItButtonState, ClansMascotScrollItemModel> TryItButtonStateChanged = (b, c) => { };

        #endregion

        #region Fields

        /// <summary>
        /// The row built just before this one, or null for the first row; Index and
        /// IsShowBasicProgress depend on it.
        /// </summary>
        private readonly ClansMascotScrollItemModel _parent;
        private readonly ClansMascotBasicItemModel _basicItemModel;
        private readonly ClansMascotExtendItemModel _extendItemModel;

        #endregion

        #region Properties

        public string AssetId { get; }

        #endregion

        #region Constructors

        public ClansMascotScrollItemModel(
            ClansMascotScrollItemModel parent,
            ClansMascotBasicItemModel basicItemModel,
            ClansMascotExtendItemModel extendItemModel,
            string assetId)
        {
            _parent = parent;
            _basicItemModel = basicItemModel;
            _extendItemModel = extendItemModel;
            AssetId = assetId;

            UpdateState();
            // The lambda gives the extend model a reference to this row for as long as the extend
            // model lives.
            _extendItemModel.TryItButtonChanged += state => TryItButtonStateChanged.Invoke(state, this);
        }

        #endregion

        /// <summary>
        /// Computed by walking the parent chain on each read, so the third row returns 2 and the
        /// cost grows with the position.
        /// </summary>
        public int Index => _parent == null ? 0 : _parent.Index + 1;

        private void UpdateState()
        {
            // The checks run in priority order: Extend, then Complete, then Progress, then Hidden.
            // Later changes to the parent do not update this row's state.
            if (IsExtendItemBought)
            {
                ItemState = ClanMascotItemScrollState.Extend;
            }
            else if (IsBasicCompleted)
            {
                ItemState = ClanMascotItemScrollState.Complete;
            }
            else if (IsShowBasicProgress)
            {
                ItemState = ClanMascotItemScrollState.Progress;
            }
            else
            {
                ItemState = ClanMascotItemScrollState.Hidden;
            }
        }

        public string BasicItemId => _basicItemModel.BasicItemId;

        public int BasicProgress => _basicItemModel.BasicProgress;

        public int BasicGoal => _basicItemModel.BasicGoal;

        public float Progress => _basicItemModel.Progress;

        public BundleSkuUnitModel[] BundleSkuUnitModels => _basicItemModel.SkuUnitModels;

        /// <summary>
        /// Progress is shown only for an unfinished row that is first or follows a completed row. A
        /// row after an unfinished row stays Hidden.
        /// </summary>
        private bool IsShowBasicProgress => !IsBasicCompleted && (_parent == null || _parent.IsBasicCompleted);

        /// <summary>
        /// Progress at or past the goal counts as complete.
        /// </summary>
        private bool IsBasicCompleted => BasicProgress >= BasicGoal;
        
        public bool IsBonusItem => _basicItemModel.IsBonusItem;

        #region Extend model properties

        public string ExtendItemId => _extendItemModel.ExtendItemId;

        /// <summary>
        /// A cost of 0 or less shows as an empty string. Any other cost uses double.ToString, which
        /// depends on the current culture.
        /// </summary>
        public string ExtendGemsPrice => _extendItemModel.PriceInfo.Cost > 0d ? _extendItemModel.PriceInfo.Cost.ToString() : string.Empty;

        /// <summary>
        /// A bought extend item counts only once the basic goal is reached.
        /// </summary>
        private bool IsExtendItemBought => IsBasicCompleted && _extendItemModel.IsExtendItemBought;

        public ClanMascotItemScrollState ItemState { get; private set; }

        #endregion

        #region Payment

        public Payments.Model.ClansMascotPaymentPageInfo ExtendPaymentInfo => _extendItemModel.PriceInfo;

        #endregion

        /// <summary>
        /// The state is updated before ItemBought fires, so handlers read the new ItemState.
        /// </summary>
        public void SetItemBought()
        {
            _extendItemModel.SetItemBought();
            UpdateState();
            ItemBought.Invoke();
        }

        public void SetTryItButtonState(ClansMascotTryItButtonState state)
        {
            switch (state)
            {
                case ClansMascotTryItButtonState.TryIt:
                    _extendItemModel.SetTryItButtonState();
                    break;
                case ClansMascotTryItButtonState.Buy:
                    _extendItemModel.SetBuyButtonState();
                    break;
                default:
                    // Only TryIt and Buy are accepted; any other value, such as None, throws.
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }
        
        public void StopBuyButtonTimer()
        {
            _extendItemModel.StopTimer();
        }

        public void StartBuyButtonTimer()
        {
            _extendItemModel.StartTimer();
        }

        public ClansMascotTryItButtonState ExtendButtonState => _extendItemModel.TryItButtonState;
    }
}
