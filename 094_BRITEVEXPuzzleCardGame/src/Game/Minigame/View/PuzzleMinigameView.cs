/*
 * Drives the main screen of the puzzle minigame popup. It finds named nodes in the loaded scene
 * and posts named events to their state machines to run transitions, sounds and the pick counter.
 * It lays the cards out in a fixed, non-scrolling table. SetItems builds that table on its first
 * call, so it must run before Cells, GetItemView, GetTableCenter or PlayShuffleItemsAnimation.
 * InitializeSkin places the skin's intro view under the start popup node, and SlideToCoinsState
 * fades the popups and sends the main scene into its game transition.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Splines;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.HeroGameCore.Api;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StateMachineExtensions;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.ElevatorMiniGame.Api;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    [MultiSceneResource(SceneVersion.V3,
        "MiniGame/Slotocity/sceneSlotoCityMiniGame@.object", 
        "MiniGame/Celebration/sceneSlotoCityMiniGame@.object")]
    [SceneResource("MiniGame/Celebration/sceneSlotoCityMiniGame@.object", ScreenConstructor.Manual, SceneVersion.V3)]
    public class PuzzleMinigameView: PopupV3<Unit>, IPuzzleMinigameView, IPuzzleMinigameItemsView
    {
        /// <summary>
        /// Builds child views (intro, measuring cell, animation cell) from scene resources chosen
        /// by the skin's scene indexes.
        /// </summary>
        private readonly UIFactory _uiFactory;
        /// <summary>
        /// Supplies the binding between cell data and cell views for the cards table; it is used
        /// once, on the first SetItems.
        /// </summary>
        private readonly IPuzzleCoinsBindingFactory _bindingFactory;

        /// <summary>
        /// Node handles that InitializeComponents fills from the scene by id; the ControlNode ones
        /// carry the state machines that the event methods below post to.
        /// </summary>
        public ControlNode _mainScene;
        public ContainerNode _heroView;
        public BitmapTextNode _picksLeftHeaderTxt;
        public ControlNode _picksLeft;
        public ContainerNode _picktheDoorItemScene;
        public ControlNode _mainThemeSound;
        public ControlNode _popUpsCon;
        public BitmapTextNode _txt_countPicks;
        public ContainerNode _majesticGameStartPopup;
        
        public PuzzleMinigameView(ContainerNode node, IHierarchicContentManager contentManager, UIFactory uiFactory, 
            IPuzzleCoinsBindingFactory bindingFactory)
            :base(node, contentManager)
        {
            _uiFactory = uiFactory;
            _bindingFactory = bindingFactory;
            FramePulser = Game.FramePulse;
            PopUpsCon_DefaultStatus();
        }

        public IFramePulse FramePulser { get; private set; }
        public IPuzzleGameIntroView Intro { get; private set; }

        public void InitializeSkin(IPuzzleGameSkin skin)
        {
            // The intro scene is picked by the skin's IntroSceneIndex, and the intro is placed
            // under the start popup node, which is found inside popUpsCon.
            var intro = _uiFactory.Create<PuzzleMinigameIntroView, MultiSceneResourceAttribute>(true, skin.IntroSceneIndex);
            intro.SetSkin(skin);
            _majesticGameStartPopup.AddChild(intro);
            Intro = intro;
            // The rewards variant is switched on only when the skin asks for it; otherwise the
            // intro keeps what SetSkin gave it.
            if (skin.IntroWithRewards)
            {
                Intro.WithRewards();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // On explicit disposal the view first leaves its parent, then the base class
                // releases the rest.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Left empty, so the back button has no effect while this popup is shown.
        /// </summary>
        protected override void OnBackButton()
        {
            
        }

        /// <summary>
        /// Each of these posts one named event to a node's state machine; the strings must match
        /// event names defined in the scene's state machines.
        /// </summary>
        public void MainScene_Welcome() => _mainScene.PostStateMachineEvent("welcome");
        public void MainScene_MainGameTransition() => _mainScene.PostStateMachineEvent("mainGameTransition");
        public void MainScene_MainGameStatic() => _mainScene.PostStateMachineEvent("mainGameStatic");
        public void PicksLeft_Default() => _picksLeft.PostStateMachineEvent("default");
        public void PicksLeft_PicksLeftAnim() => _picksLeft.PostStateMachineEvent("picksLeftAnim");
        public void MainThemeSound_Play() => _mainThemeSound.PostStateMachineEvent("play");
        public void MainThemeSound_Off() => _mainThemeSound.PostStateMachineEvent("off");
        public void PopUpsCon_DefaultStatus() => _popUpsCon.PostStateMachineEvent("defaultStatus");
        public void PopUpsCon_FadeOutStatus() => _popUpsCon.PostStateMachineEvent("fadeOutStatus");
        public void PopUpsCon_OffStatus() => _popUpsCon.PostStateMachineEvent("offStatus");
        
        protected override void InitializeComponents()
        {
            // Lookups are nested: most nodes are found under MainScene, the pick counter text
            // under picksLeft and the start popup under popUpsCon, so a renamed or moved node in
            // the scene breaks the chain here.
            _mainScene = _sceneObject.FindById<ControlNode>("MainScene");
            _heroView = _mainScene.FindById<ContainerNode>("HeroView");
            _picksLeftHeaderTxt = _mainScene.FindById<BitmapTextNode>("picksLeftHeaderTxt");
            _picksLeft = _mainScene.FindById<ControlNode>("picksLeft");
            _picktheDoorItemScene = _mainScene.FindById<ContainerNode>("picktheDoorItemScene");
            _mainThemeSound = _mainScene.FindById<ControlNode>("mainThemeSound");
            _popUpsCon = _mainScene.FindById<ControlNode>("popUpsCon");
            _txt_countPicks = _picksLeft.FindById<BitmapTextNode>("txt_countPicks");
            _majesticGameStartPopup = _popUpsCon.FindById<ContainerNode>("MajesticGameStartPopup");
            
            base.InitializeComponents();
        }

        public const int ColumnsCount = 5;
        private TableNode _tableNode;

        /// <summary>
        /// Yields only items the table currently has visible, and only those that are cell views;
        /// it fails if SetItems has not yet built the table.
        /// </summary>
        public IEnumerable<IPuzzleMinigameCellView> Cells => GetCells();

        public void SetItems(WrappedListModel<PuzzleMinigameCellViewData> data, IPuzzleGameSkin gameSkin)
        {
            //Lazy init once data is set
            if (_tableNode == null)
            {
                // The table is created only once; later calls only swap the data model, so a
                // different gameSkin passed later does not restyle or resize the cells.
                var binding = _bindingFactory.CreateBinding(gameSkin, null, null);
                _tableNode = CreateCardsTable(_picktheDoorItemScene, binding, gameSkin);
            }
            _tableNode.DataModel = data;
        }


        public Task SlideToCoinsState()
        {
            // Posts the popup fade and the main-scene transition, then returns an already
            // completed task, so awaiting it does not wait for either animation.
            PopUpsCon_FadeOutStatus();
            MainScene_MainGameTransition();
            return Task.FromResult(true);
        }
        
        public void SetFreePicksCount(string countStr)
        {
            // The text is set first, then the counter is sent to default and on to picksLeftAnim,
            // so every update posts the animation event right after a reset to default.
            _txt_countPicks.TextLineRenderer.Text = countStr;
            PicksLeft_Default();
            PicksLeft_PicksLeftAnim();
        }
        public void SetFreePicksLabel(string textValue)
        {
            _picksLeftHeaderTxt.TextLineRenderer.Text = textValue;
        }
        
        
        public Vector2D GetTableCenter()
        {
            // The middle index comes from integer division: 15 visible cells give index 7, and 10
            // give index 5. The method returns that cell's world position, and an empty table
            // makes the indexer throw.
            List<IPuzzleMinigameCellView> cells = Cells.ToList();
            int center = cells.Count / 2;
            return cells[center].Node.TransformModel.WorldTransform.Position;
        }
        
        private TableNode CreateCardsTable(ContainerNode container, DataViewBinding binding, IPuzzleGameSkin gameSkin)
        {
            // Any earlier content of the container is cleared before the new table is added.
            container.RemoveAllChildren();
            // Row height and column width come from a throwaway cell measured with the skin, so
            // all cells share one size.
            Size itemSize = GetDefaultScrollItemSize(gameSkin);
            
            // The table is sized to the container's bounds and given 5 columns.
            TableNode table = ModelViewUtils.CreateTableNode(Game,
                binding,
                container.BoundingRect.Size(), 
                5);
            table.DefaultRowHeight = itemSize.Height;
            table.DefaultColumnWidth = itemSize.Width;
            // Touch is turned off on the table, and after Initialize its scrolling is replaced
            // with NoScrollBehavior, so the grid stays fixed in place.
            table.AcceptTouch = false;
            table.Initialize();
            table.ScrollBehaviour = new NoScrollBehavior();
            container.AddChild(table);
            return table;
        }

        private Size GetDefaultScrollItemSize(IPuzzleGameSkin gameSkin)
        {
            // The cell exists only so its size can be read after the skin is applied; the using
            // block disposes it once the width and height are copied.
            using (var cell = _uiFactory.Create<PuzzleMinigameCell, MultiSceneResourceAttribute>(true, gameSkin.CellSceneIndex))
            {
                cell.InitializeCellView(gameSkin);
                return new Size(cell.ItemSize.Width, cell.ItemSize.Height);
            }
        }
     
        private List<IPuzzleMinigameCellView> GetCells()
        {
            // The as cast and the null filter drop any scroll item that is not a cell view instead
            // of throwing.
            return _tableNode.CurrentVisibleItems
                .Select(c => c.ScrollItem as IPuzzleMinigameCellView)
                .Where(c => c != null).ToList();
        }
        
        
        // play animation with main cell
        public async Task PlayShuffleItemsAnimation(IPuzzleGameSkin gameSkin)
        {
            // A separate cell view is created for the animation instead of reusing a table cell.
            // It is attached to the scene root and placed over the center cell by converting that
            // world position into the root's local space.
            var coinForScale = _uiFactory.Create<PuzzleMinigameCellView, MultiSceneResourceAttribute>(true, gameSkin.CellSceneIndex);
            _sceneObject.AddChild(coinForScale);
            var tableCenter = GetTableCenter();
            coinForScale.TransformModel.Position = _sceneObject.CalculateWorldToLocal(tableCenter);
            await coinForScale.PlayScale();
            
            // After the scale animation finishes, the temporary cell is detached and disposed; it
            // is not kept between calls.
            _sceneObject.RemoveChild(coinForScale, ComponentRemoveMode.Detach);
            coinForScale.Dispose();
        }
        public IPuzzleMinigameCellView GetItemView(int itemId)
        {
            var cells = GetCells();
            // Returns null when no visible cell holds an item with that id; with duplicate ids,
            // the first cell in visible order wins.
            return cells.FirstOrDefault(v => v.ViewData.Item.Id == itemId);
        }
        
    }
}
