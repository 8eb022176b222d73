/*
 * A scroll-list cell that hosts a skin-specific coin view for the puzzle minigame. The cell is
 * built from a holder scene, and InitializeCellView then creates the coin view, adds it to the
 * cell's Views and forwards its clicks. Most other members delegate to that coin view. Dispose
 * tears the coin view down, raises OnDestroy and then disposes the base.
 */
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using System;
using System.Linq;
using System.Threading.Tasks;


using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView.V3;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    [MultiSceneResource(ContentSystem.Scenes.SceneVersion.V2, "MiniGame/Slotocity/scenePickTheDoorHolder.object")]
    [SceneResource("MiniGame/Slotocity/scenePickTheDoorHolder.object", ScreenConstructor.Container, ContentSystem.Scenes.SceneVersion.V2)]
    public class PuzzleMinigameCell : ScrollItemNode, IPuzzleMinigameCellView
    {
        private readonly UIFactory _uiFactory;

        /// <summary>
        /// Null until InitializeCellView runs. ItemSize, DrawOrder, Node, Position, SetData and the
        /// result, reset and transition methods all dereference it, so they need that call first.
        /// </summary>
        private PuzzleMinigameCellView _coinView = null;

        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers does not
        /// throw.
        /// </summary>
        public event Action<IPuzzleMinigameCellView> OnDestroy = a => { };

        /// <summary>
        /// Looked up by id in InitializeComponents, and cleared of children in Dispose.
        /// </summary>
        public ControlNode _itemHolder;

        public event Action<IPuzzleMinigameCellView> Clicked = a => { };

        public PuzzleMinigameCell(AbstractNode node, IHierarchicContentManager contentManager, UIFactory uiFactory) : base(node, contentManager)
        {
            _uiFactory = uiFactory;
        }

        public void InitializeCellView(IPuzzleGameSkin gameSkin)
        {
            // The skin's CellSceneIndex selects which multi-scene resource variant the factory
            // builds.
            _coinView = _uiFactory.Create<PuzzleMinigameCellView, MultiSceneResourceAttribute>(true, gameSkin.CellSceneIndex);

            var coinViewContainer = new ContainerNode(_coinView.Game, 0)
            {
                Children = { _coinView }
            };

            // This appends rather than replaces, so each call adds another container to Views.
            Views = Views.Concat(new[] { coinViewContainer }).ToList();

            // The handler passes the cell rather than the coin view, so subscribers receive the
            // IPuzzleMinigameCellView wrapper.
            _coinView.TouchZone.Clicked += () => Clicked(this);
        }

        public override void Dispose()
        {
            // This guards a cell disposed before InitializeCellView and makes a repeat Dispose
            // skip the teardown. OnDestroy and base.Dispose still run on every call.
            if (_coinView != null)
            {
                _itemHolder.RemoveAllChildren();
                _coinView.Dispose();
                _coinView = null;
            }

            OnDestroy(this);
            base.Dispose();
        }

        /// <summary>
        /// Holds the last data passed to SetData, and is null before the first call.
        /// </summary>
        public PuzzleMinigameCellViewData ViewData { get; private set; }

        public override Size ItemSize => _coinView.BoundingRect.Size();

        public int DrawOrder
        {
            get => _coinView.DrawOrder;
            set => _coinView.DrawOrder = value;
        }


        /// <summary>
        /// A world-space position, read from the coin view rather than from the cell's own node.
        /// </summary>
        public Vector2D Position => Node.TransformModel.WorldTransform.Position;

        public AbstractNode Node => _coinView;

        public void SetData(PuzzleMinigameCellViewData viewData, int tag)
        {
            ViewData = viewData;

            _coinView.SetData(viewData);
        }

        public Task<Unit> SetResult(PuzzleGamePickResultViewData pickResult)
        {
            return _coinView.SetResult(pickResult);
        }

        public Task<Unit> ResetState(bool upgraded) => _coinView.ResetState(upgraded);

        public Task<Unit> RunTransitionAnimation() => _coinView.RunTransition();

        protected override void InitializeComponents()
        {
            // The holder is resolved by its scene id before the base initialization runs.
            _itemHolder = _sceneObject.FindById<ControlNode>("itemHolder");

            base.InitializeComponents();
        }
    }
}
