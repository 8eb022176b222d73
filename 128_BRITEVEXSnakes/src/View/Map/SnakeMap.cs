/*
 * A popup that shows the boards as a horizontally scrolling table. WithBoards wraps the board
 * models in a list model and builds a one-row TableNode whose cells are SnakeMapItem views. It
 * then scrolls to the active board and remembers that board's model. WithUnlockAnimation then sets
 * that model to locked, waits 500 ms and sets it to unlock, invalidating it each time so its cell
 * is redrawn. The popup closes with Closed from the close or back button, and with Completed when
 * any item's play button is pressed.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Service.Map;
using BRITEVEX.BoardGame.Model.Enum;
using BRITEVEX.Snakes.Bonus.Service;
using BRITEVEX.TextResources;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Snakes.View.Map
{
    [SceneResource("SnlGame/Popups/ProgressionMap/sceneSnlProgressionMap@.object", ScreenConstructor.MainScreen)]
    public class SnakeMap : PopupV3<BoardMapResult>
    {
        public event Action InfoBtnClick = () => { };

        /// <summary>
        /// The default column width is the place-holder width divided by 2.5, so about two and a
        /// half boards fit. For example, 1000 px wide gives 400 px columns.
        /// </summary>
        private const double ColumnsCount = 2.5;
        /// <summary>
        /// The last column always gets a fixed 400 px width, regardless of the viewport size.
        /// </summary>
        private const int LastColumnWidth = 400;

        private readonly UIFactory _uiFactory;
        private WrappedListModel<BoardMapModel> _dataModel;
        private BoardMapModel _activeModel;

        #region private View members

        public ControlNode _content;
        public WidgetNode _placeItem;
        public ButtonNode _infoButton;
        public RenderTargetNode _amount;
        public BitmapTextNode _timerTxt;
        public ButtonNode _closeBtn;
        public BitmapTextNode _amountTxt;

        #endregion

        public SnakeMap(
            [NotNull] ContainerNode node,
            [NotNull] IHierarchicContentManager contentManager,
            UIFactory uiFactory)

            : base(node, contentManager)
        {
            _uiFactory = uiFactory;


            HandleCloseButton(_closeBtn, BoardMapResult.Closed);

            // The lambda reads InfoBtnClick when clicked, so subscribers added after construction
            // are still called.
            _infoButton.Clicked += () => InfoBtnClick();
        }

        protected override void OnBackButton()
        {
            DoClose(BoardMapResult.Closed);
        }

        public SnakeMap SetChallengeCompleteReward(double amountCoins)
        {
            // Returns this so setup calls can be chained, as WithBoards does too.
            _amountTxt.TextLineRenderer.Text = string.Format(AppResources.Snake_Map_ChallengeReward, amountCoins.ToCommaSeparatedString());

            return this;
        }

        public void SetTimerText(string timerText)
        {
            _timerTxt.TextLineRenderer.Text = timerText;
        }

        public SnakeMap WithBoards(BoardStorage mapModel)
        {
            // The same index selects the scroll position and _activeModel, so it must be a valid
            // index into MapModels.
            var index = mapModel.GetIndexActiveBoard();

            // _dataModel must be assigned before CreateScroll, because CreateScroll reads
            // _dataModel.ColumnsCount to size the last column instead of using its parameter.
            _dataModel = new WrappedListModel<BoardMapModel>(mapModel.MapModels, mapModel.MapModels.Length);
            var scroll = CreateScroll(_dataModel);

            // The content offset is set before the table is added to the place-holder node.
            ScrollToCollumn(scroll, index);
            AddScroll(scroll);

            _activeModel = mapModel.MapModels[index];

            return this;
        }

        private TableNode CreateScroll(AbstractModel dataModel)
        {
            var dataBinding = new DataViewBindingEx();

            dataBinding.Bind<BoardMapModel, SnakeMapItem>();

            dataBinding.RegisterViewFactory(CreateSnakeMapItem);
            // Four SnakeMapItem views are created in advance for the table to reuse.
            dataBinding.PreCacheItem<SnakeMapItem>(4);

            var scroll = _placeItem.Game.CreateTableNode(dataBinding, _placeItem.BoundingRect.Size(), 1);

            scroll.DefaultColumnWidth = (int)(_placeItem.BoundingRect.Width / ColumnsCount);

            scroll.DefaultRowResizeMode = ResizeMode.Auto;
            // The index is ColumnsCount minus one. With five boards, column 4 gets the fixed
            // width.
            scroll.SetColumnWidth(_dataModel.ColumnsCount - 1, LastColumnWidth);

            scroll.DataModel = dataModel;

            scroll.Initialize();

            return scroll;
        }

        private SnakeMapItem CreateSnakeMapItem()
        {
            var item = _uiFactory.CreateAndInitialize<SnakeMapItem>();

            // Pressing play on any cell closes the whole map with Completed; the cell's model is
            // not passed on.
            item.PlayNowEvent += () => DoClose(BoardMapResult.Completed);

            return item;
        }

        /// <summary>
        /// For the last column, the offset lines the column's right edge up with the viewport's
        /// right edge, leaving no empty space after it. For any other column, the offset starts at
        /// the previous column, so one earlier board stays in view. Column 0 stays at 0. With 400
        /// px columns, column 3 gives the X of column 2, which is 800.
        /// </summary>
        private static void ScrollToCollumn(TableNode scroll, int column)
        {
            float pos;

            if (column == scroll.DataModel.ColumnsCount - 1)
            {
                var rect = scroll.VisualRect(column, 0);
                pos = rect.X + rect.Width - scroll.ViewportSize.Width;
            }
            else
            {
                var index = column > 0 ? column - 1 : 0;
                pos = scroll.VisualRect(index, 0).X;
            }

            scroll.ContentOffset = new Vector2D(pos, 0);
        }

        private void AddScroll(TableNode scroll)
        {
            _placeItem.AddChild(scroll);
        }

        /// <summary>
        /// Requires WithBoards to have run first, since _activeModel is set there. Each state
        /// change is followed by an invalidate so the cell calls SetData again with the new state.
        /// </summary>
        public async Task WithUnlockAnimation()
        {
            _activeModel.SetLockedState();
            InvalidateActiveModel();

            await WaitAnimation();

            _activeModel.SetToUnlockState();
            InvalidateActiveModel();
        }

        public Task WaitAnimation()
        {
            // Waits 500 ms on the popup's FramePulse.
            return GameTimer.Wait(500, FramePulse);
        }

        private void InvalidateActiveModel()
        {
            // Only the active model's cell is refreshed; the other cells keep their current
            // layout.
            _dataModel.Invalidate(_activeModel);
        }

        public void InfoButton_Up()
        {
            _infoButton.PostStateMachineEvent("up");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Initialize
            this._content = _sceneObject.FindById<ControlNode>("Content");
            // Every other node is looked up inside Content, and the amount label inside the Amount
            // render target, so the parents must be resolved first.
            this._placeItem = _content.FindById<WidgetNode>("PlaceItem");
            this._infoButton = _content.FindById<ButtonNode>("InfoButton");
            this._amount = _content.FindById<RenderTargetNode>("Amount");
            this._timerTxt = _content.FindById<BitmapTextNode>("TimerTxt");
            this._closeBtn = _content.FindById<ButtonNode>("CloseBtn");
            this._amountTxt = _amount.FindById<BitmapTextNode>("AmountTxt");

            base.InitializeComponents();
        } //InitializeComponents
    };
}
