/*
 * Shows the bingo board popup and lets its presenters drive it through the view interfaces it
 * implements: setters write texts into scene nodes or post state machine events, the card grid is
 * rebuilt on each SetCards, and completion animations look up the grid's cells by id. Scene nodes
 * are found once in InitializeComponents, and every method works on those fields. AutoCloseRequest
 * fires after each new grid, and it is up to its subscribers whether anything closes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.View;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.View
{
    /// <summary>
    /// The bingo board popup: its background, its info panel (time left, prizes of a line and of the full card, the
    /// info button), its grid of card cells and the completion's streak animations over them. The grid asks to be
    /// closed by itself (AutoCloseRequest) once its cells are set, which the board does after its completion when it
    /// was opened to close so.
    /// </summary>
    [SceneResource("SlotoCardsBingo/MainGame/sceneBingoBoard.object")]
    public class BingoBoardView : PopupV3<bool>, IBingoView, IBingoInfoView, IBingoCardsView, IBingoCompletionView
    {
        public ButtonNode _closeBtn;
        public ButtonNode _infoBtn;
        public ControlNode _background;
        public ContainerNode _cardsHolder;
        public ControlNode _flashContainer;
        public BitmapTextNode _timeLeftTxt;
        public ControlNode _fullPrizeConditions;
        public BitmapTextNode _fullPrizeHeaderTxt;
        public BitmapTextNode _fullPrizeTxt;
        public ControlNode _linePrizeConditions;
        public BitmapTextNode _linePrizeHeaderTxt;
        public BitmapTextNode _linePrizeTxt;

        private readonly UIFactory _uiFactory;
        private TableNode _cards;

        public BingoBoardView(ContainerNode node, IHierarchicContentManager contentManager, UIFactory uiFactory)
            : base(node, contentManager)
        {
            _uiFactory = uiFactory;
            // Uses _closeBtn, so the scene nodes must already be found when this body runs.
            HandleCloseButton(_closeBtn, false);
        }

        /// <summary>
        /// Starts with an empty handler, so raising it with no subscriber does nothing instead of
        /// throwing.
        /// </summary>
        public event Action AutoCloseRequest = () => { };

        public string BackgroundImageUrl { get; private set; }
        public string FullPrizeCardPackageUrl { get; private set; }
        public string LinePrizeCardPackageUrl { get; private set; }

        public void SetDynamicBackground() => _background.PostStateMachineEvent("dynamic");

        public void SetBackgronudImage(string url)
        {
            // The URL is stored before the "image" event is posted, so anything the event triggers
            // can already read it.
            BackgroundImageUrl = url;
            _background.PostStateMachineEvent("image");
        }

        /// <summary>
        /// Unsubscribing needs the same delegate instance that was subscribed.
        /// </summary>
        public void SubscribeOnInfoButton(Action onInfoButtonClicked) => _infoBtn.Clicked += onInfoButtonClicked;

        public void UnsubscribeFromInfoButton(Action onInfoButtonClicked) => _infoBtn.Clicked -= onInfoButtonClicked;

        public void SetTimeLeft(string timeStr) => _timeLeftTxt.TextLineRenderer.Text = timeStr;

        public void SetFullPrizeMode(BingoPrizeMode mode) => _fullPrizeConditions.PostStateMachineEvent(ModeEvent(mode));

        public void SetLinePrizeMode(BingoPrizeMode mode) => _linePrizeConditions.PostStateMachineEvent(ModeEvent(mode));

        public void SetFullPrize(string prizeStr) => _fullPrizeTxt.TextLineRenderer.Text = prizeStr;

        public void SetLinePrize(string prizeStr) => _linePrizeTxt.TextLineRenderer.Text = prizeStr;

        public void SetFullPrizeHeader(string header) => _fullPrizeHeaderTxt.TextLineRenderer.Text = header;

        public void SetLinePrizeHeader(string header) => _linePrizeHeaderTxt.TextLineRenderer.Text = header;

        /// <summary>
        /// Only stores the URL; nothing in the scene changes here.
        /// </summary>
        public void SetFullPrizeCardPackage(string assetUrl) => FullPrizeCardPackageUrl = assetUrl;

        public void SetLinePrizeCardPackage(string assetUrl) => LinePrizeCardPackageUrl = assetUrl;

        public void SetCards(WrappedListModel<BingoCardViewData> data, DataViewBinding binding, BoardSize boardSize)
        {
            // A second SetCards first releases the old grid and empties the holder, so grids never
            // stack; the first call has nothing to release.
            if (_cards != null)
            {
                _cards.Release();
                _cardsHolder.RemoveAllChildren();
            }

            _cards = new TableNode(_cardsHolder.Game, binding);
            _cards.DataModel = data;
            _cardsHolder.AddChild(_cards);
            // Raised on every SetCards, the first included, once the new grid is in the holder.
            AutoCloseRequest();
        }

        /// <summary>
        /// Searches only the grid's direct children that are cell views; it gives null before any
        /// grid exists or when no cell has that id.
        /// </summary>
        public IBingoCellView GetCardCellView(int id) =>
            _cards?.Children.OfType<IBingoCellView>().FirstOrDefault(c => c.Data?.CellInfo.Id == id);

        public Task AnimateCompletion(BingoCombination combination, CombinationType type, CancellationToken cancellationToken)
        {
            // Ids with no cell in the grid are dropped: a five-cell combination with one id
            // missing animates four cells.
            var cells = combination.Info.CellIds.Select(GetCardCellView).Where(c => c != null).ToArray();
            return new BingoStreakAnimation(_uiFactory, cells, _flashContainer, type).Animate(cancellationToken);
        }

        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _infoBtn = _sceneObject.FindById<ButtonNode>("infoBtn");
            _background = _sceneObject.FindById<ControlNode>("background");
            _cardsHolder = _sceneObject.FindById<ContainerNode>("cardsHolder");
            _flashContainer = _sceneObject.FindById<ControlNode>("flashContainer");
            _timeLeftTxt = _sceneObject.FindById<BitmapTextNode>("timeLeftTxt");
            _fullPrizeConditions = _sceneObject.FindById<ControlNode>("fullPrizeConditions");
            // The header and prize texts are looked up inside their own condition node, not the
            // whole scene.
            _fullPrizeHeaderTxt = _fullPrizeConditions.FindById<BitmapTextNode>("fullPrizeHeaderTxt");
            _fullPrizeTxt = _fullPrizeConditions.FindById<BitmapTextNode>("fullPrizeTxt");
            _linePrizeConditions = _sceneObject.FindById<ControlNode>("linePrizeConditions");
            _linePrizeHeaderTxt = _linePrizeConditions.FindById<BitmapTextNode>("linePrizeHeaderTxt");
            _linePrizeTxt = _linePrizeConditions.FindById<BitmapTextNode>("linePrizeTxt");
        }

        /// <summary>
        /// Any mode other than WithExtraPrize posts "default".
        /// </summary>
        private static string ModeEvent(BingoPrizeMode mode) =>
            mode == BingoPrizeMode.WithExtraPrize ? "withExtraPrize" : "default";
    }
}
