/*
 * Scene-backed view that shows one SKU icon by driving the state machine of the placeIconContainer
 * node. InitializeComponents looks up the scene nodes, and the constructor then adds a holder
 * under Item for images loaded from a stream. Callers either post a named state, through
 * SetSkuIcon or one of the fixed PlaceIconContainer_ methods, or call SetCustomIcon, which
 * switches to the holder state and draws the streamed image. The Disposing event is raised only on
 * managed disposal.
 */
namespace BRITEVEX.SkuHandler.View
{
    using System;
    using System.IO;
    using ContentSystem.Scenes;
    using Monosyne.Content;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.View.Customization;
    using BRITEVEX.Presenters.Presenter;
    
    using System.Linq;
    /// <summary>
    /// Binds the view to its scene object file; the node ids looked up in InitializeComponents must
    /// exist in that scene.
    /// </summary>
    [SceneResource("Sku/Icons/sceneSkuIcons.object", ScreenConstructor.SlotoCardTable, SceneVersion.V3)]
    public class SkuIconView : UIControlV3, ISkuIconView, IPresenterView
    {
        /// <summary>
        /// Created in code rather than found in the scene; it holds only custom stream images and
        /// is emptied on each SetCustomIcon.
        /// </summary>
        private readonly ContainerNode _customImageHolder;
        /// <summary>
        /// These public fields are filled by InitializeComponents, so each is null until that
        /// lookup has run.
        /// </summary>
        public ControlNode _skuIcons;
        public ControlNode _placeIconContainer;
        public ContainerNode _item;
        public MultilineBitmapTextNode _dashPointTxt;

        /// <summary>
        /// Starts with an empty handler so Dispose can invoke it without a null check.
        /// </summary>
        public event Action Disposing = () => { };

        public SkuIconView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            //Prepare holder for icon:
            _customImageHolder = new ContainerNode(Game) {Id = "customImageHolder"};
            // A constructor body runs after the base constructor, so _item is non-null here only
            // if the base constructor has already triggered InitializeComponents.
            _item.AddChild(_customImageHolder);
        }

        public void SetCustomIcon(Stream stream)
        {
            // Clearing first keeps repeated calls from stacking one image on top of another.
            _customImageHolder.RemoveAllChildren();
            
            PlaceIconContainer_Holder();
            // Copies Item's rect to the holder so both cover the same area.
            _customImageHolder.BoundingRect = _item.BoundingRect;

            // An extension method reads the image from the stream and adds it under the holder;
            // the stream is not disposed here.
            stream.AddCustomImage(_customImageHolder);
        }

        /// <summary>
        /// Returns the ids of the state machine's child states, which are the names SetSkuIcon can
        /// target; it builds a new array on every read.
        /// </summary>
        public string[] AvailableStates
        {
            get { return _placeIconContainer.StateMachine.Children.Select(state => state.Id).ToArray(); }
        }

        /// <summary>
        /// Sets the node's own Id to the id passed in.
        /// </summary>
        public void SetSkuId(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Posts stateName unchanged, with no check against AvailableStates.
        /// </summary>
        public void SetSkuIcon(string stateName)
        {
            _placeIconContainer.PostStateMachineEvent(stateName);
        }

        public void SetDefault()
        {
            PlaceIconContainer_Default();
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers run only on explicit disposal, and they run before base.Dispose.
            if (disposing)
                Disposing();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each PlaceIconContainer_ method posts one fixed name, and the casing varies: "default"
        /// and "holder" are lowercase, and "Gamemania" has a lowercase m.
        /// </summary>
        public void PlaceIconContainer_Default()
        {
            _placeIconContainer.PostStateMachineEvent("default");
        }

        public void PlaceIconContainer_Coins()
        {
            _placeIconContainer.PostStateMachineEvent("Coins");
        }

        public void PlaceIconContainer_MegaBonanza()
        {
            _placeIconContainer.PostStateMachineEvent("MegaBonanza");
        }

        public void PlaceIconContainer_LevelBoom()
        {
            _placeIconContainer.PostStateMachineEvent("LevelBoom");
        }

        public void PlaceIconContainer_StarDice()
        {
            _placeIconContainer.PostStateMachineEvent("StarDice");
        }

        public void PlaceIconContainer_WildCardAnyCard()
        {
            _placeIconContainer.PostStateMachineEvent("WildCardAnyCard");
        }

        public void PlaceIconContainer_HRPower()
        {
            _placeIconContainer.PostStateMachineEvent("HRPower");
        }

        /// <summary>
        /// SetCustomIcon also posts this state before it draws a streamed image.
        /// </summary>
        public void PlaceIconContainer_Holder()
        {
            _placeIconContainer.PostStateMachineEvent("holder");
        }

        public void PlaceIconContainer_Ballinko()
        {
            _placeIconContainer.PostStateMachineEvent("Ballinko");
        }

        public void PlaceIconContainer_BlastExtraPicks()
        {
            _placeIconContainer.PostStateMachineEvent("BlastExtraPicks");
        }

        public void PlaceIconContainer_ClanPoints()
        {
            _placeIconContainer.PostStateMachineEvent("ClanPoints");
        }

        public void PlaceIconContainer_DashPoints()
        {
            _placeIconContainer.PostStateMachineEvent("DashPoints");
        }

        public void PlaceIconContainer_Gamemania()
        {
            _placeIconContainer.PostStateMachineEvent("Gamemania");
        }

        public void PlaceIconContainer_Gems()
        {
            _placeIconContainer.PostStateMachineEvent("Gems");
        }

        public void PlaceIconContainer_LionMinigame()
        {
            _placeIconContainer.PostStateMachineEvent("LionMinigame");
        }

        public void PlaceIconContainer_SicBo()
        {
            _placeIconContainer.PostStateMachineEvent("SicBo");
        }

        public void PlaceIconContainer_SlotoCards()
        {
            _placeIconContainer.PostStateMachineEvent("SlotoCards");
        }

        public void PlaceIconContainer_SlotoClub()
        {
            _placeIconContainer.PostStateMachineEvent("SlotoClub");
        }

        public void PlaceIconContainer_WolfMinigame()
        {
            _placeIconContainer.PostStateMachineEvent("WolfMinigame");
        }

        public void PlaceIconContainer_FunPoints()
        {
            _placeIconContainer.PostStateMachineEvent("FunPoints");
        }

        public void PlaceIconContainer_DiceRoll()
        {
            _placeIconContainer.PostStateMachineEvent("DiceRoll");
        }

        public void PlaceIconContainer_SafeIcon()
        {
            _placeIconContainer.PostStateMachineEvent("SafeIcon");
        }

        /// <summary>
        /// WildCardGold, WildCard and WildCardAnyCard are three separate event names.
        /// </summary>
        public void PlaceIconContainer_WildCardGold()
        {
            _placeIconContainer.PostStateMachineEvent("WildCardGold");
        }

        public void PlaceIconContainer_WildCard()
        {
            _placeIconContainer.PostStateMachineEvent("WildCard");
        }

        public void PlaceIconContainer_SlotoCardsAce()
        {
            _placeIconContainer.PostStateMachineEvent("SlotoCardsAce");
        }

        public void PlaceIconContainer_SlotoCardsGold()
        {
            _placeIconContainer.PostStateMachineEvent("SlotoCardsGold");
        }

        public void PlaceIconContainer_WhammyMinigame()
        {
            _placeIconContainer.PostStateMachineEvent("WhammyMinigame");
        }

        public void PlaceIconContainer_HiddenObjectHint()
        {
            _placeIconContainer.PostStateMachineEvent("HiddenObjectHint");
        }
        
        public void PlaceIconContainer_HiddenObjectBooster()
        {
            _placeIconContainer.PostStateMachineEvent("HiddenObjectBooster");
        }

        public void PlaceIconContainer_RoarToScore()
        {
            _placeIconContainer.PostStateMachineEvent("RoarToScore");
        }

        public void PlaceIconContainer_ShinyShow()
        {
            _placeIconContainer.PostStateMachineEvent("ShinyShow");
        }

        /// <summary>
        /// These three names contain a hyphen-separated id and a trailing literal asterisk, and
        /// they are posted as they stand.
        /// </summary>
        public void PlaceIconContainer_200060minor()
        {
            _placeIconContainer.PostStateMachineEvent("200060-minor-*");
        }

        public void PlaceIconContainer_200060major()
        {
            _placeIconContainer.PostStateMachineEvent("200060-major-*");
        }

        public void PlaceIconContainer_200060grand()
        {
            _placeIconContainer.PostStateMachineEvent("200060-grand-*");
        }

        public void PlaceIconContainer_ShinyWand()
        {
            _placeIconContainer.PostStateMachineEvent("ShinyWand");
        }

        public void PlaceIconContainer_DoorsTickets()
        {
            _placeIconContainer.PostStateMachineEvent("DoorsTickets");
        }

        public void PlaceIconContainer_ShinyCard()
        {
            _placeIconContainer.PostStateMachineEvent("ShinyCard");
        }

        /// <summary>
        /// Each lookup is made on the node found by the one before it, following the scene's
        /// nesting of SkuIcons, placeIconContainer, Item and dashPointTxt.
        /// </summary>
        protected override void InitializeComponents()
        {
            _skuIcons = _sceneObject.FindById<ControlNode>("SkuIcons");
            _placeIconContainer = _skuIcons.FindById<ControlNode>("placeIconContainer");
            _item = _placeIconContainer.FindById<ContainerNode>("Item");
            _dashPointTxt = _item.FindById<MultilineBitmapTextNode>("dashPointTxt");

            // The base call comes after the four lookups, so the fields are assigned before it
            // runs.
            base.InitializeComponents();
        }
    }
}
