/*
 * Drives an eight-slot stash panel. It binds the panel, slot and child nodes from the scene tree,
 * fills slots from a StashPageModel, and reports a tap on a slot's button as an SkuId event.
 * SetData keeps up to eight items with a positive Count and removes the old click handlers. It
 * then puts the panel in its default state and passes each filled slot, this view, the item and
 * its index to every injected IStashItemPresenter before attaching a new click handler. The view
 * exposes ShowRegularItem, SetCustomItem and node getters that work on any slot node passed in.
 * The many one-line methods post fixed event names to the state machines of the panel, the slots
 * and their seasonal, button and tooltip children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.Presenter;
using Monosyne.Events;
using XLog;

namespace BRITEVEX.PlayerProfile.Stash.View
{
    /// <summary>
    /// Binds this view to the sceneItems scene object file in the V3 scene format. Every id that
    /// InitializeComponents looks up has to exist in that file's node tree.
    /// </summary>
    [SceneResource("PlayersProfile/Popup/Stash/sceneItems.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class StashDetailedItemScrollView : ScrollItemResizableNode, IDataView<StashPageModel>, IStashDetailedItemScrollView, StarterKitTooltip.IStashDetailedItemTouchProvider
    {
        /// <summary>
        /// Shared loader handed to each WebImageNode that SetCustomItem creates. No image node is
        /// built without it.
        /// </summary>
        private readonly WebImageLoader _webImageLoader;
        /// <summary>
        /// Applied by SetData to every filled slot in array order. The view does not filter which
        /// presenter sees which item, so each presenter is called for all items shown.
        /// </summary>
        private readonly IStashItemPresenter[] _presenters;

        /// <summary>
        /// Matches the eight slot nodes SKUitems0 to SKUitems7 that this view binds. SetData builds
        /// slot ids from indices 0 to MaxItemsToDisplay - 1, so a larger value would ask FindById
        /// for slot ids this view has no field for.
        /// </summary>
        private const int MaxItemsToDisplay = 8;

        /// <summary>
        /// Root of the item panel. Every slot lookup starts from it, it receives the "default" and
        /// "zeroSKUs" events, and TouchProvider returns it.
        /// </summary>
        public ControlNode _panelItems;
        /// <summary>
        /// One node per display position. SetData puts the item at index i of its filtered list
        /// into SKUitems{i}, so SKUitems0 always holds the first shown item.
        /// </summary>
        public ControlNode _sKUitems7;
        public ControlNode _sKUitems6;
        public ControlNode _sKUitems5;
        public ControlNode _sKUitems4;
        public ControlNode _sKUitems3;
        public ControlNode _sKUitems2;
        public ControlNode _sKUitems1;
        public ControlNode _sKUitems0;
        /// <summary>
        /// Panel-level labels, found directly under the panel rather than under a slot.
        /// </summary>
        public BitmapTextNode _txtMyItems;
        public BitmapTextNode _txtKeepPlaying;
        /// <summary>
        /// Count label of each slot. ShowRegularItem writes the rounded item Count into the
        /// txt_sku_1 of whatever slot node it receives, not through these fields.
        /// </summary>
        public LayeredBitmap2TextNode _sKUitems7txt_sku_1;
        public LayeredBitmap2TextNode _sKUitems6txt_sku_1;
        public LayeredBitmap2TextNode _sKUitems5txt_sku_1;
        public LayeredBitmap2TextNode _sKUitems4txt_sku_1;
        public LayeredBitmap2TextNode _sKUitems3txt_sku_1;
        public LayeredBitmap2TextNode _sKUitems2txt_sku_1;
        public LayeredBitmap2TextNode _sKUitems1txt_sku_1;
        public LayeredBitmap2TextNode _sKUitems0txt_sku_1;
        /// <summary>
        /// This label and the other per-slot text groups down to txtPrivateEye_1 share the same ids
        /// in every slot. They are only bound here, and no shown method writes to them.
        /// </summary>
        public BitmapTextNode _sKUitems7txtSnakesAndLadders;
        public BitmapTextNode _sKUitems6txtSnakesAndLadders;
        public BitmapTextNode _sKUitems5txtSnakesAndLadders;
        public BitmapTextNode _sKUitems4txtSnakesAndLadders;
        public BitmapTextNode _sKUitems3txtSnakesAndLadders;
        public BitmapTextNode _sKUitems2txtSnakesAndLadders;
        public BitmapTextNode _sKUitems1txtSnakesAndLadders;
        public BitmapTextNode _sKUitems0txtSnakesAndLadders;
        /// <summary>
        /// Per-slot child with its own state machine, switched only by the SeasonalOn and
        /// SeasonalOff helpers.
        /// </summary>
        public ControlNode _sKUitems7Seasonal;
        public ControlNode _sKUitems6Seasonal;
        public ControlNode _sKUitems5Seasonal;
        public ControlNode _sKUitems4Seasonal;
        public ControlNode _sKUitems3Seasonal;
        public ControlNode _sKUitems2Seasonal;
        public ControlNode _sKUitems1Seasonal;
        public ControlNode _sKUitems0Seasonal;
        public BitmapTextNode _sKUitems7txtBlast;
        public BitmapTextNode _sKUitems6txtBlast;
        public BitmapTextNode _sKUitems5txtBlast;
        public BitmapTextNode _sKUitems4txtBlast;
        public BitmapTextNode _sKUitems3txtBlast;
        public BitmapTextNode _sKUitems2txtBlast;
        public BitmapTextNode _sKUitems1txtBlast;
        public BitmapTextNode _sKUitems0txtBlast;
        public BitmapTextNode _sKUitems7txtPrivateEye_0;
        public BitmapTextNode _sKUitems6txtPrivateEye_0;
        public BitmapTextNode _sKUitems5txtPrivateEye_0;
        public BitmapTextNode _sKUitems4txtPrivateEye_0;
        public BitmapTextNode _sKUitems3txtPrivateEye_0;
        public BitmapTextNode _sKUitems2txtPrivateEye_0;
        public BitmapTextNode _sKUitems1txtPrivateEye_0;
        public BitmapTextNode _sKUitems0txtPrivateEye_0;
        public BitmapTextNode _sKUitems7txtSlotoTales;
        public BitmapTextNode _sKUitems6txtSlotoTales;
        public BitmapTextNode _sKUitems5txtSlotoTales;
        public BitmapTextNode _sKUitems4txtSlotoTales;
        public BitmapTextNode _sKUitems3txtSlotoTales;
        public BitmapTextNode _sKUitems2txtSlotoTales;
        public BitmapTextNode _sKUitems1txtSlotoTales;
        public BitmapTextNode _sKUitems0txtSlotoTales;
        public BitmapTextNode _sKUitems7txtHoleyMoley;
        public BitmapTextNode _sKUitems6txtHoleyMoley;
        public BitmapTextNode _sKUitems5txtHoleyMoley;
        public BitmapTextNode _sKUitems4txtHoleyMoley;
        public BitmapTextNode _sKUitems3txtHoleyMoley;
        public BitmapTextNode _sKUitems2txtHoleyMoley;
        public BitmapTextNode _sKUitems1txtHoleyMoley;
        public BitmapTextNode _sKUitems0txtHoleyMoley;
        public BitmapTextNode _sKUitems7txtSlotoCards;
        public BitmapTextNode _sKUitems6txtSlotoCards;
        public BitmapTextNode _sKUitems5txtSlotoCards;
        public BitmapTextNode _sKUitems4txtSlotoCards;
        public BitmapTextNode _sKUitems3txtSlotoCards;
        public BitmapTextNode _sKUitems2txtSlotoCards;
        public BitmapTextNode _sKUitems1txtSlotoCards;
        public BitmapTextNode _sKUitems0txtSlotoCards;
        public BitmapTextNode _sKUitems7txtPrivateEye_1;
        public BitmapTextNode _sKUitems6txtPrivateEye_1;
        public BitmapTextNode _sKUitems5txtPrivateEye_1;
        public BitmapTextNode _sKUitems4txtPrivateEye_1;
        public BitmapTextNode _sKUitems3txtPrivateEye_1;
        public BitmapTextNode _sKUitems2txtPrivateEye_1;
        public BitmapTextNode _sKUitems1txtPrivateEye_1;
        public BitmapTextNode _sKUitems0txtPrivateEye_1;
        /// <summary>
        /// Holder in which SetCustomItem keeps the slot's single WebImageNode. It creates that node
        /// on first use and reuses it afterwards.
        /// </summary>
        public ContainerNode _sKUitems7dynamicHolder;
        public ContainerNode _sKUitems6dynamicHolder;
        public ContainerNode _sKUitems5dynamicHolder;
        public ContainerNode _sKUitems4dynamicHolder;
        public ContainerNode _sKUitems3dynamicHolder;
        public ContainerNode _sKUitems2dynamicHolder;
        public ContainerNode _sKUitems1dynamicHolder;
        public ContainerNode _sKUitems0dynamicHolder;
        /// <summary>
        /// Options container of each slot. It is the parent used to find
        /// txtStarterCase_startercase, so it has to be bound before that lookup runs.
        /// </summary>
        public ContainerNode _sKUitems7options;
        public ContainerNode _sKUitems6options;
        public ContainerNode _sKUitems5options;
        public ContainerNode _sKUitems4options;
        public ContainerNode _sKUitems3options;
        public ContainerNode _sKUitems2options;
        public ContainerNode _sKUitems1options;
        public ContainerNode _sKUitems0options;
        /// <summary>
        /// Label that SetCustomItem overwrites with the visual text of the slot's
        /// txtStarterCase_startercase label.
        /// </summary>
        public BitmapTextNode _sKUitems7txtStarterCase;
        public BitmapTextNode _sKUitems6txtStarterCase;
        public BitmapTextNode _sKUitems5txtStarterCase;
        public BitmapTextNode _sKUitems4txtStarterCase;
        public BitmapTextNode _sKUitems3txtStarterCase;
        public BitmapTextNode _sKUitems2txtStarterCase;
        public BitmapTextNode _sKUitems1txtStarterCase;
        public BitmapTextNode _sKUitems0txtStarterCase;
        /// <summary>
        /// Item buttons of the slots. SetData attaches click handlers through GetItemButton, and
        /// the itemBtn_Up helpers post "up" to their state machines.
        /// </summary>
        public ButtonNode _sKUitems7itemBtn;
        public ButtonNode _sKUitems6itemBtn;
        public ButtonNode _sKUitems5itemBtn;
        public ButtonNode _sKUitems4itemBtn;
        public ButtonNode _sKUitems3itemBtn;
        public ButtonNode _sKUitems2itemBtn;
        public ButtonNode _sKUitems1itemBtn;
        public ButtonNode _sKUitems0itemBtn;
        /// <summary>
        /// Tooltip node of each slot, with default, rightTooltip and leftTooltip events. Its
        /// cardsHolder and txtNewCards children are looked up from it.
        /// </summary>
        public ControlNode _sKUitems7tooltip;
        public ControlNode _sKUitems6tooltip;
        public ControlNode _sKUitems5tooltip;
        public ControlNode _sKUitems4tooltip;
        public ControlNode _sKUitems3tooltip;
        public ControlNode _sKUitems2tooltip;
        public ControlNode _sKUitems1tooltip;
        public ControlNode _sKUitems0tooltip;
        /// <summary>
        /// Source text for SetCustomItem, which copies what this label shows into the slot's
        /// txtStarterCase.
        /// </summary>
        public BitmapTextNode _sKUitems7optionstxtStarterCase_startercase;
        public BitmapTextNode _sKUitems6optionstxtStarterCase_startercase;
        public BitmapTextNode _sKUitems5optionstxtStarterCase_startercase;
        public BitmapTextNode _sKUitems4optionstxtStarterCase_startercase;
        public BitmapTextNode _sKUitems3optionstxtStarterCase_startercase;
        public BitmapTextNode _sKUitems2optionstxtStarterCase_startercase;
        public BitmapTextNode _sKUitems1optionstxtStarterCase_startercase;
        public BitmapTextNode _sKUitems0optionstxtStarterCase_startercase;
        /// <summary>
        /// Card holder inside each tooltip. GetCardsHolder finds the same id starting from a slot
        /// node.
        /// </summary>
        public ContainerNode _sKUitems7tooltipcardsHolder;
        public ContainerNode _sKUitems6tooltipcardsHolder;
        public ContainerNode _sKUitems5tooltipcardsHolder;
        public ContainerNode _sKUitems4tooltipcardsHolder;
        public ContainerNode _sKUitems3tooltipcardsHolder;
        public ContainerNode _sKUitems2tooltipcardsHolder;
        public ContainerNode _sKUitems1tooltipcardsHolder;
        public ContainerNode _sKUitems0tooltipcardsHolder;
        /// <summary>
        /// New-cards label inside each tooltip. It is bound here and not written by this view.
        /// </summary>
        public BitmapTextNode _sKUitems7tooltiptxtNewCards;
        public BitmapTextNode _sKUitems6tooltiptxtNewCards;
        public BitmapTextNode _sKUitems5tooltiptxtNewCards;
        public BitmapTextNode _sKUitems4tooltiptxtNewCards;
        public BitmapTextNode _sKUitems3tooltiptxtNewCards;
        public BitmapTextNode _sKUitems2tooltiptxtNewCards;
        public BitmapTextNode _sKUitems1tooltiptxtNewCards;
        public BitmapTextNode _sKUitems0tooltiptxtNewCards;


        /// <summary>
        /// The node and content manager go to the base class. The loader and presenter array are
        /// kept for SetCustomItem and SetData.
        /// </summary>
        public StashDetailedItemScrollView( AbstractNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, IStashItemPresenter[] presenters ) : base( node, contentManager )
        {
            _webImageLoader = webImageLoader;
            _presenters = presenters;
        }

        /// <summary>
        /// Starts with an empty handler, so raising it never meets a null delegate even when nobody
        /// has subscribed. Each raise carries the SkuId of the item whose slot button was clicked.
        /// </summary>
        public event Action<SkuId> OnStashItemButtonClicked = i => { };
        /// <summary>
        /// Holds one token per button handler attached by the last SetData. Disposing a token
        /// detaches exactly the delegate it was created with.
        /// </summary>
        private readonly List<IDisposable> _onStashItemSubscriberTokens = new List<IDisposable>();
        /// <summary>
        /// Binds every public node field by id. Order matters: slots are found under the panel, and
        /// the options and tooltip children are found under nodes assigned earlier in this method.
        /// The base initialization runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents( )
        {
            // Lookup from the scene object root. All other lookups here start from this panel or
            // from nodes beneath it.
            _panelItems = _sceneObject.FindById<ControlNode>( "panelItems" );
            _sKUitems7 = _panelItems.FindById<ControlNode>( "SKUitems7" );
            _sKUitems6 = _panelItems.FindById<ControlNode>( "SKUitems6" );
            _sKUitems5 = _panelItems.FindById<ControlNode>( "SKUitems5" );
            _sKUitems4 = _panelItems.FindById<ControlNode>( "SKUitems4" );
            _sKUitems3 = _panelItems.FindById<ControlNode>( "SKUitems3" );
            _sKUitems2 = _panelItems.FindById<ControlNode>( "SKUitems2" );
            _sKUitems1 = _panelItems.FindById<ControlNode>( "SKUitems1" );
            _sKUitems0 = _panelItems.FindById<ControlNode>( "SKUitems0" );
            _txtMyItems = _panelItems.FindById<BitmapTextNode>( "txtMyItems" );
            _txtKeepPlaying = _panelItems.FindById<BitmapTextNode>( "txtKeepPlaying" );
            // The same child id appears in each slot, so each lookup starts from its own slot node
            // to get that slot's copy rather than another slot's.
            _sKUitems7txt_sku_1 = _sKUitems7.FindById<LayeredBitmap2TextNode>( "txt_sku_1" );
            _sKUitems6txt_sku_1 = _sKUitems6.FindById<LayeredBitmap2TextNode>( "txt_sku_1" );
            _sKUitems5txt_sku_1 = _sKUitems5.FindById<LayeredBitmap2TextNode>( "txt_sku_1" );
            _sKUitems4txt_sku_1 = _sKUitems4.FindById<LayeredBitmap2TextNode>( "txt_sku_1" );
            _sKUitems3txt_sku_1 = _sKUitems3.FindById<LayeredBitmap2TextNode>( "txt_sku_1" );
            _sKUitems2txt_sku_1 = _sKUitems2.FindById<LayeredBitmap2TextNode>( "txt_sku_1" );
            _sKUitems1txt_sku_1 = _sKUitems1.FindById<LayeredBitmap2TextNode>( "txt_sku_1" );
            _sKUitems0txt_sku_1 = _sKUitems0.FindById<LayeredBitmap2TextNode>( "txt_sku_1" );
            _sKUitems7txtSnakesAndLadders = _sKUitems7.FindById<BitmapTextNode>( "txtSnakesAndLadders" );
            _sKUitems6txtSnakesAndLadders = _sKUitems6.FindById<BitmapTextNode>( "txtSnakesAndLadders" );
            _sKUitems5txtSnakesAndLadders = _sKUitems5.FindById<BitmapTextNode>( "txtSnakesAndLadders" );
            _sKUitems4txtSnakesAndLadders = _sKUitems4.FindById<BitmapTextNode>( "txtSnakesAndLadders" );
            _sKUitems3txtSnakesAndLadders = _sKUitems3.FindById<BitmapTextNode>( "txtSnakesAndLadders" );
            _sKUitems2txtSnakesAndLadders = _sKUitems2.FindById<BitmapTextNode>( "txtSnakesAndLadders" );
            _sKUitems1txtSnakesAndLadders = _sKUitems1.FindById<BitmapTextNode>( "txtSnakesAndLadders" );
            _sKUitems0txtSnakesAndLadders = _sKUitems0.FindById<BitmapTextNode>( "txtSnakesAndLadders" );
            _sKUitems7Seasonal = _sKUitems7.FindById<ControlNode>( "Seasonal" );
            _sKUitems6Seasonal = _sKUitems6.FindById<ControlNode>( "Seasonal" );
            _sKUitems5Seasonal = _sKUitems5.FindById<ControlNode>( "Seasonal" );
            _sKUitems4Seasonal = _sKUitems4.FindById<ControlNode>( "Seasonal" );
            _sKUitems3Seasonal = _sKUitems3.FindById<ControlNode>( "Seasonal" );
            _sKUitems2Seasonal = _sKUitems2.FindById<ControlNode>( "Seasonal" );
            _sKUitems1Seasonal = _sKUitems1.FindById<ControlNode>( "Seasonal" );
            _sKUitems0Seasonal = _sKUitems0.FindById<ControlNode>( "Seasonal" );
            _sKUitems7txtBlast = _sKUitems7.FindById<BitmapTextNode>( "txtBlast" );
            _sKUitems6txtBlast = _sKUitems6.FindById<BitmapTextNode>( "txtBlast" );
            _sKUitems5txtBlast = _sKUitems5.FindById<BitmapTextNode>( "txtBlast" );
            _sKUitems4txtBlast = _sKUitems4.FindById<BitmapTextNode>( "txtBlast" );
            _sKUitems3txtBlast = _sKUitems3.FindById<BitmapTextNode>( "txtBlast" );
            _sKUitems2txtBlast = _sKUitems2.FindById<BitmapTextNode>( "txtBlast" );
            _sKUitems1txtBlast = _sKUitems1.FindById<BitmapTextNode>( "txtBlast" );
            _sKUitems0txtBlast = _sKUitems0.FindById<BitmapTextNode>( "txtBlast" );
            _sKUitems7txtPrivateEye_0 = _sKUitems7.FindById<BitmapTextNode>( "txtPrivateEye_0" );
            _sKUitems6txtPrivateEye_0 = _sKUitems6.FindById<BitmapTextNode>( "txtPrivateEye_0" );
            _sKUitems5txtPrivateEye_0 = _sKUitems5.FindById<BitmapTextNode>( "txtPrivateEye_0" );
            _sKUitems4txtPrivateEye_0 = _sKUitems4.FindById<BitmapTextNode>( "txtPrivateEye_0" );
            _sKUitems3txtPrivateEye_0 = _sKUitems3.FindById<BitmapTextNode>( "txtPrivateEye_0" );
            _sKUitems2txtPrivateEye_0 = _sKUitems2.FindById<BitmapTextNode>( "txtPrivateEye_0" );
            _sKUitems1txtPrivateEye_0 = _sKUitems1.FindById<BitmapTextNode>( "txtPrivateEye_0" );
            _sKUitems0txtPrivateEye_0 = _sKUitems0.FindById<BitmapTextNode>( "txtPrivateEye_0" );
            _sKUitems7txtSlotoTales = _sKUitems7.FindById<BitmapTextNode>( "txtSlotoTales" );
            _sKUitems6txtSlotoTales = _sKUitems6.FindById<BitmapTextNode>( "txtSlotoTales" );
            _sKUitems5txtSlotoTales = _sKUitems5.FindById<BitmapTextNode>( "txtSlotoTales" );
            _sKUitems4txtSlotoTales = _sKUitems4.FindById<BitmapTextNode>( "txtSlotoTales" );
            _sKUitems3txtSlotoTales = _sKUitems3.FindById<BitmapTextNode>( "txtSlotoTales" );
            _sKUitems2txtSlotoTales = _sKUitems2.FindById<BitmapTextNode>( "txtSlotoTales" );
            _sKUitems1txtSlotoTales = _sKUitems1.FindById<BitmapTextNode>( "txtSlotoTales" );
            _sKUitems0txtSlotoTales = _sKUitems0.FindById<BitmapTextNode>( "txtSlotoTales" );
            _sKUitems7txtHoleyMoley = _sKUitems7.FindById<BitmapTextNode>( "txtHoleyMoley" );
            _sKUitems6txtHoleyMoley = _sKUitems6.FindById<BitmapTextNode>( "txtHoleyMoley" );
            _sKUitems5txtHoleyMoley = _sKUitems5.FindById<BitmapTextNode>( "txtHoleyMoley" );
            _sKUitems4txtHoleyMoley = _sKUitems4.FindById<BitmapTextNode>( "txtHoleyMoley" );
            _sKUitems3txtHoleyMoley = _sKUitems3.FindById<BitmapTextNode>( "txtHoleyMoley" );
            _sKUitems2txtHoleyMoley = _sKUitems2.FindById<BitmapTextNode>( "txtHoleyMoley" );
            _sKUitems1txtHoleyMoley = _sKUitems1.FindById<BitmapTextNode>( "txtHoleyMoley" );
            _sKUitems0txtHoleyMoley = _sKUitems0.FindById<BitmapTextNode>( "txtHoleyMoley" );
            _sKUitems7txtSlotoCards = _sKUitems7.FindById<BitmapTextNode>( "txtSlotoCards" );
            _sKUitems6txtSlotoCards = _sKUitems6.FindById<BitmapTextNode>( "txtSlotoCards" );
            _sKUitems5txtSlotoCards = _sKUitems5.FindById<BitmapTextNode>( "txtSlotoCards" );
            _sKUitems4txtSlotoCards = _sKUitems4.FindById<BitmapTextNode>( "txtSlotoCards" );
            _sKUitems3txtSlotoCards = _sKUitems3.FindById<BitmapTextNode>( "txtSlotoCards" );
            _sKUitems2txtSlotoCards = _sKUitems2.FindById<BitmapTextNode>( "txtSlotoCards" );
            _sKUitems1txtSlotoCards = _sKUitems1.FindById<BitmapTextNode>( "txtSlotoCards" );
            _sKUitems0txtSlotoCards = _sKUitems0.FindById<BitmapTextNode>( "txtSlotoCards" );
            _sKUitems7txtPrivateEye_1 = _sKUitems7.FindById<BitmapTextNode>( "txtPrivateEye_1" );
            _sKUitems6txtPrivateEye_1 = _sKUitems6.FindById<BitmapTextNode>( "txtPrivateEye_1" );
            _sKUitems5txtPrivateEye_1 = _sKUitems5.FindById<BitmapTextNode>( "txtPrivateEye_1" );
            _sKUitems4txtPrivateEye_1 = _sKUitems4.FindById<BitmapTextNode>( "txtPrivateEye_1" );
            _sKUitems3txtPrivateEye_1 = _sKUitems3.FindById<BitmapTextNode>( "txtPrivateEye_1" );
            _sKUitems2txtPrivateEye_1 = _sKUitems2.FindById<BitmapTextNode>( "txtPrivateEye_1" );
            _sKUitems1txtPrivateEye_1 = _sKUitems1.FindById<BitmapTextNode>( "txtPrivateEye_1" );
            _sKUitems0txtPrivateEye_1 = _sKUitems0.FindById<BitmapTextNode>( "txtPrivateEye_1" );
            _sKUitems7dynamicHolder = _sKUitems7.FindById<ContainerNode>( "dynamicHolder" );
            _sKUitems6dynamicHolder = _sKUitems6.FindById<ContainerNode>( "dynamicHolder" );
            _sKUitems5dynamicHolder = _sKUitems5.FindById<ContainerNode>( "dynamicHolder" );
            _sKUitems4dynamicHolder = _sKUitems4.FindById<ContainerNode>( "dynamicHolder" );
            _sKUitems3dynamicHolder = _sKUitems3.FindById<ContainerNode>( "dynamicHolder" );
            _sKUitems2dynamicHolder = _sKUitems2.FindById<ContainerNode>( "dynamicHolder" );
            _sKUitems1dynamicHolder = _sKUitems1.FindById<ContainerNode>( "dynamicHolder" );
            _sKUitems0dynamicHolder = _sKUitems0.FindById<ContainerNode>( "dynamicHolder" );
            _sKUitems7options = _sKUitems7.FindById<ContainerNode>( "options" );
            _sKUitems6options = _sKUitems6.FindById<ContainerNode>( "options" );
            _sKUitems5options = _sKUitems5.FindById<ContainerNode>( "options" );
            _sKUitems4options = _sKUitems4.FindById<ContainerNode>( "options" );
            _sKUitems3options = _sKUitems3.FindById<ContainerNode>( "options" );
            _sKUitems2options = _sKUitems2.FindById<ContainerNode>( "options" );
            _sKUitems1options = _sKUitems1.FindById<ContainerNode>( "options" );
            _sKUitems0options = _sKUitems0.FindById<ContainerNode>( "options" );
            _sKUitems7txtStarterCase = _sKUitems7.FindById<BitmapTextNode>( "txtStarterCase" );
            _sKUitems6txtStarterCase = _sKUitems6.FindById<BitmapTextNode>( "txtStarterCase" );
            _sKUitems5txtStarterCase = _sKUitems5.FindById<BitmapTextNode>( "txtStarterCase" );
            _sKUitems4txtStarterCase = _sKUitems4.FindById<BitmapTextNode>( "txtStarterCase" );
            _sKUitems3txtStarterCase = _sKUitems3.FindById<BitmapTextNode>( "txtStarterCase" );
            _sKUitems2txtStarterCase = _sKUitems2.FindById<BitmapTextNode>( "txtStarterCase" );
            _sKUitems1txtStarterCase = _sKUitems1.FindById<BitmapTextNode>( "txtStarterCase" );
            _sKUitems0txtStarterCase = _sKUitems0.FindById<BitmapTextNode>( "txtStarterCase" );
            _sKUitems7itemBtn = _sKUitems7.FindById<ButtonNode>( "itemBtn" );
            _sKUitems6itemBtn = _sKUitems6.FindById<ButtonNode>( "itemBtn" );
            _sKUitems5itemBtn = _sKUitems5.FindById<ButtonNode>( "itemBtn" );
            _sKUitems4itemBtn = _sKUitems4.FindById<ButtonNode>( "itemBtn" );
            _sKUitems3itemBtn = _sKUitems3.FindById<ButtonNode>( "itemBtn" );
            _sKUitems2itemBtn = _sKUitems2.FindById<ButtonNode>( "itemBtn" );
            _sKUitems1itemBtn = _sKUitems1.FindById<ButtonNode>( "itemBtn" );
            _sKUitems0itemBtn = _sKUitems0.FindById<ButtonNode>( "itemBtn" );
            _sKUitems7tooltip = _sKUitems7.FindById<ControlNode>( "tooltip" );
            _sKUitems6tooltip = _sKUitems6.FindById<ControlNode>( "tooltip" );
            _sKUitems5tooltip = _sKUitems5.FindById<ControlNode>( "tooltip" );
            _sKUitems4tooltip = _sKUitems4.FindById<ControlNode>( "tooltip" );
            _sKUitems3tooltip = _sKUitems3.FindById<ControlNode>( "tooltip" );
            _sKUitems2tooltip = _sKUitems2.FindById<ControlNode>( "tooltip" );
            _sKUitems1tooltip = _sKUitems1.FindById<ControlNode>( "tooltip" );
            _sKUitems0tooltip = _sKUitems0.FindById<ControlNode>( "tooltip" );
            // Searched under the options containers bound above rather than under the slot node.
            // Those fields must already be assigned when these lines run.
            _sKUitems7optionstxtStarterCase_startercase = _sKUitems7options.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            _sKUitems6optionstxtStarterCase_startercase = _sKUitems6options.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            _sKUitems5optionstxtStarterCase_startercase = _sKUitems5options.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            _sKUitems4optionstxtStarterCase_startercase = _sKUitems4options.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            _sKUitems3optionstxtStarterCase_startercase = _sKUitems3options.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            _sKUitems2optionstxtStarterCase_startercase = _sKUitems2options.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            _sKUitems1optionstxtStarterCase_startercase = _sKUitems1options.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            _sKUitems0optionstxtStarterCase_startercase = _sKUitems0options.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            // Searched under each slot's tooltip node. The tooltip fields have to be set first.
            _sKUitems7tooltipcardsHolder = _sKUitems7tooltip.FindById<ContainerNode>( "cardsHolder" );
            _sKUitems6tooltipcardsHolder = _sKUitems6tooltip.FindById<ContainerNode>( "cardsHolder" );
            _sKUitems5tooltipcardsHolder = _sKUitems5tooltip.FindById<ContainerNode>( "cardsHolder" );
            _sKUitems4tooltipcardsHolder = _sKUitems4tooltip.FindById<ContainerNode>( "cardsHolder" );
            _sKUitems3tooltipcardsHolder = _sKUitems3tooltip.FindById<ContainerNode>( "cardsHolder" );
            _sKUitems2tooltipcardsHolder = _sKUitems2tooltip.FindById<ContainerNode>( "cardsHolder" );
            _sKUitems1tooltipcardsHolder = _sKUitems1tooltip.FindById<ContainerNode>( "cardsHolder" );
            _sKUitems0tooltipcardsHolder = _sKUitems0tooltip.FindById<ContainerNode>( "cardsHolder" );
            _sKUitems7tooltiptxtNewCards = _sKUitems7tooltip.FindById<BitmapTextNode>( "txtNewCards" );
            _sKUitems6tooltiptxtNewCards = _sKUitems6tooltip.FindById<BitmapTextNode>( "txtNewCards" );
            _sKUitems5tooltiptxtNewCards = _sKUitems5tooltip.FindById<BitmapTextNode>( "txtNewCards" );
            _sKUitems4tooltiptxtNewCards = _sKUitems4tooltip.FindById<BitmapTextNode>( "txtNewCards" );
            _sKUitems3tooltiptxtNewCards = _sKUitems3tooltip.FindById<BitmapTextNode>( "txtNewCards" );
            _sKUitems2tooltiptxtNewCards = _sKUitems2tooltip.FindById<BitmapTextNode>( "txtNewCards" );
            _sKUitems1tooltiptxtNewCards = _sKUitems1tooltip.FindById<BitmapTextNode>( "txtNewCards" );
            _sKUitems0tooltiptxtNewCards = _sKUitems0tooltip.FindById<BitmapTextNode>( "txtNewCards" );
            // Called after all fields are assigned, so base code running here already sees the
            // bound nodes.
            base.InitializeComponents( );
        }


        /// <summary>
        /// Fills the slots for one stash page. For a non-empty model, the old click handlers go
        /// first, then the panel gets "default", then each kept item is pushed through all
        /// presenters and gets a click handler on its slot button.
        /// </summary>
        public void SetData( StashPageModel models, int tag )
        {
            // A null model and a model reporting no items take the same path: the panel gets
            // "zeroSKUs" and the method returns before any slot is touched.
            if ( models == null || models.IsNoItems() )
            {
                PanelItems_ZeroSKUs();
                return;
            }

            // Removing the previous handlers first keeps one handler per button. Without it, a
            // slot filled by several SetData calls would raise OnStashItemButtonClicked once per
            // call, including with SkuIds of items it no longer shows.
            UnSubscribeFromStashItemClicked();
            PanelItems_Default();

            // The filter runs before Take, so zero-count items never use a slot. For example, 11
            // items of which 3 have Count 0 leave 8, which fill slots 0 to 7. With 12 positive
            // items, only the first 8 in model order are shown.
            var stashItemModels = models.Items.Where( o => o.Count > 0 ).Take( MaxItemsToDisplay ).ToArray();
            // Only indices below the number of kept items are visited. Slots past that index are
            // not updated by this loop.
            for ( var i = 0; i < stashItemModels.Length; i++ )
            {
                // Builds the slot id from the loop index. Take keeps i at most 7, matching
                // SKUitems0 to SKUitems7.
                var sKUitems = _panelItems.FindById<ControlNode>( $"SKUitems{i}" );

                // Every presenter gets the same slot node, this view, the item and its index, one
                // after another. A later presenter can therefore change what an earlier one set on
                // the slot.
                foreach ( var presenter in _presenters )
                    presenter.UpdateView( sKUitems, this, stashItemModels[i], i );

                // Attached after the presenters have run. The handler captures this item, so a tap
                // reports the SkuId of the item placed in this slot by this call.
                SubscribeOnStashItemClicked( stashItemModels[i], sKUitems );
            }
        }

        /// <summary>
        /// Shows a web-loaded image in a slot by putting it into the "dynamic" state and placing
        /// that slot's own WebImageNode under the slot's dynamicHolder.
        /// </summary>
        public void SetCustomItem( string url, ControlNode node )
        {
            // Sends the same "dynamic" event that the SKUitemsN_Dynamic helpers post. This call
            // sends it directly to the given slot's state machine.
            node.StateMachine.SendEvent( new ParamEvent<string>( "dynamic" ) );
            // Lookup from the given slot node, so the image lands in that slot's holder and no
            // other.
            var dynamicHolder = node.FindById<ContainerNode>( $"dynamicHolder" );
            // Each holder gets its own WebImageNode, created lazily and reused on later calls for
            // the same holder. Each call only changes its Url.
            var webImageNode = dynamicHolder.Children.OfType<WebImageNode>().FirstOrDefault() ?? new WebImageNode( _sceneObject.Game, _webImageLoader, true );
            // Copies the displayed text of the txtStarterCase_startercase label into
            // txtStarterCase. On every call, the shown label therefore mirrors that source label's
            // current visual text.
            var starterCase = node.FindById<BitmapTextNode>( "txtStarterCase" );
            var starterCaseStartercase = node.FindById<BitmapTextNode>( "txtStarterCase_startercase" );
            starterCase.TextRenderer.Text = starterCaseStartercase.GetVisualText();
            // Needed because a reused node is already a child of the holder. Adding it again would
            // place the same node twice.
            if ( !dynamicHolder.Children.Contains( webImageNode ) )
            {
                dynamicHolder.AddChild( webImageNode );
            }
            // Set on every call, for new and reused nodes alike. Calling again with another url on
            // the same slot changes the image of the one existing node.
            webImageNode.Url = url;
        }

        /// <summary>
        /// Switches a slot to the state named after the item's numeric SkuId and writes its count.
        /// Items whose SkuId has no state in that slot's state machine are only logged, and the
        /// slot is left as it was.
        /// </summary>
        public void ShowRegularItem( ControlNode node, StashItemModel model )
        {
            // The state id is the integer value of SkuId as a string. For example, an SkuId whose
            // int value is 126 looks for state "126", the same name the SKUitemsN_126 helpers
            // post. A null node makes the whole chain null, so the else branch logs it.
            var state = node?.StateMachine.FindStateById<AbstractState>( ((int)model.SkuId).ToString() );
            if ( state != null )
            {
                // The count text is written only after the state event, and only when the state
                // exists. Math.Round with 2 digits turns 3.14159 into 3.14, and 5 prints as 5.
                node.StateMachine.SendEvent( new ParamEvent<string>( ((int)model.SkuId).ToString() ) );

                ( node.FindById<LayeredBitmap2TextNode>( "txt_sku_1" ) ).TextRenderer.Text = Math.Round( model.Count, 2 ).ToString();
            }
            else
                Log.Info( LogCategory.Feature | LogCategory.Api, $"The Id of the sku {model.SkuId} was not found in state machine.");
        }

        /// <summary>
        /// Searches from the given node, so passing a slot returns that slot's own item button.
        /// SetData uses this to attach click handlers.
        /// </summary>
        public ButtonNode GetItemButton( ControlNode node ) => node.FindById<ButtonNode>( "itemBtn" );

        /// <summary>
        /// Returns the tooltip child of the given slot node.
        /// </summary>
        public ControlNode GetTooltip( ControlNode node ) => node.FindById<ControlNode>( "tooltip" );
        /// <summary>
        /// Searches from the given node. The card holder sits under the slot's tooltip node in the
        /// scene tree.
        /// </summary>
        public ContainerNode GetCardsHolder( ControlNode node ) => node.FindById<ContainerNode>( "cardsHolder" );

        /// <summary>
        /// Returns the whole item panel as the touch area for the StarterKitTooltip provider
        /// interface, not a single slot.
        /// </summary>
        public ControlNode TouchProvider => _panelItems;

        /// <summary>
        /// Attaches one click handler to a slot's button and records a token that can detach it
        /// later. UnSubscribeFromStashItemClicked releases all such tokens together.
        /// </summary>
        private void SubscribeOnStashItemClicked(StashItemModel stashItemModel, ControlNode stashNode)
        {
            var stashItemButton = GetItemButton(stashNode);

            // The delegate is kept in a local variable because removing a handler needs the same
            // delegate instance that was added. A second lambda written the same way would not be
            // removed.
            var onStashItemButtonClicked = new Action(() => { OnStashItemButtonClicked(stashItemModel.SkuId); });

            stashItemButton.Clicked += onStashItemButtonClicked;
            // The token captures both the button and the delegate, so disposing it detaches this
            // handler even after SetData has moved on to other slots.
            _onStashItemSubscriberTokens.Add(new Disposable(() => { stashItemButton.Clicked -= onStashItemButtonClicked; }));
        }

        /// <summary>
        /// Disposes every token and then empties the list. The next SetData therefore starts with
        /// no handlers, and no token is disposed a second time.
        /// </summary>
        private void UnSubscribeFromStashItemClicked()
        {
            _onStashItemSubscriberTokens.DisposeAll();
            _onStashItemSubscriberTokens.Clear();
        }

        /// <summary>
        /// The panel's two states: "default" before filling slots and "zeroSKUs" when there is
        /// nothing to show.
        /// </summary>
        public void PanelItems_Default( ) => _panelItems.PostStateMachineEvent( "default" );
        public void PanelItems_ZeroSKUs( ) => _panelItems.PostStateMachineEvent( "zeroSKUs" );

        /// <summary>
        /// Each slot has the same set of helpers. Each posts one fixed event name to that slot's
        /// own state machine, and the numeric names are the same strings ShowRegularItem builds
        /// from an SkuId.
        /// </summary>
        public void SKUitems7_Hidden( ) => _sKUitems7.PostStateMachineEvent( "hidden" );
        public void SKUitems7_67( ) => _sKUitems7.PostStateMachineEvent( "67" );
        public void SKUitems7_76( ) => _sKUitems7.PostStateMachineEvent( "76" );
        public void SKUitems7_91( ) => _sKUitems7.PostStateMachineEvent( "91" );
        public void SKUitems7_126( ) => _sKUitems7.PostStateMachineEvent( "126" );
        public void SKUitems7_195( ) => _sKUitems7.PostStateMachineEvent( "195" );
        public void SKUitems7_223( ) => _sKUitems7.PostStateMachineEvent( "223" );
        public void SKUitems7_200001( ) => _sKUitems7.PostStateMachineEvent( "200001" );
        public void SKUitems7_200031( ) => _sKUitems7.PostStateMachineEvent( "200031" );
        /// <summary>
        /// Posts the same "dynamic" event that SetCustomItem sends when it shows a web-loaded image
        /// in a slot.
        /// </summary>
        public void SKUitems7_Dynamic( ) => _sKUitems7.PostStateMachineEvent( "dynamic" );
        /// <summary>
        /// The seasonal child has two events, and these helpers only switch between them.
        /// </summary>
        public void SKUitems7Seasonal_SeasonalOff( ) => _sKUitems7Seasonal.PostStateMachineEvent( "seasonalOff" );
        public void SKUitems7Seasonal_SeasonalOn( ) => _sKUitems7Seasonal.PostStateMachineEvent( "seasonalOn" );
        /// <summary>
        /// Posts "up" to the item button's own state machine. Click handlers are unaffected.
        /// </summary>
        public void SKUitems7itemBtn_Up( ) => _sKUitems7itemBtn.PostStateMachineEvent( "up" );
        /// <summary>
        /// Tooltip placement events. Default, right and left are separate states of the slot's
        /// tooltip node.
        /// </summary>
        public void SKUitems7tooltip_Default( ) => _sKUitems7tooltip.PostStateMachineEvent( "default" );
        public void SKUitems7tooltip_RightTooltip( ) => _sKUitems7tooltip.PostStateMachineEvent( "rightTooltip" );
        public void SKUitems7tooltip_LeftTooltip( ) => _sKUitems7tooltip.PostStateMachineEvent( "leftTooltip" );

        /// <summary>
        /// Same helper set for slot 6, each posting to _sKUitems6 or one of its bound children.
        /// </summary>
        public void SKUitems6_Hidden( ) => _sKUitems6.PostStateMachineEvent( "hidden" );
        public void SKUitems6_67( ) => _sKUitems6.PostStateMachineEvent( "67" );
        public void SKUitems6_76( ) => _sKUitems6.PostStateMachineEvent( "76" );
        public void SKUitems6_91( ) => _sKUitems6.PostStateMachineEvent( "91" );
        public void SKUitems6_126( ) => _sKUitems6.PostStateMachineEvent( "126" );
        public void SKUitems6_195( ) => _sKUitems6.PostStateMachineEvent( "195" );
        public void SKUitems6_223( ) => _sKUitems6.PostStateMachineEvent( "223" );
        public void SKUitems6_200001( ) => _sKUitems6.PostStateMachineEvent( "200001" );
        public void SKUitems6_200031( ) => _sKUitems6.PostStateMachineEvent( "200031" );
        public void SKUitems6_Dynamic( ) => _sKUitems6.PostStateMachineEvent( "dynamic" );
        public void SKUitems6Seasonal_SeasonalOff( ) => _sKUitems6Seasonal.PostStateMachineEvent( "seasonalOff" );
        public void SKUitems6Seasonal_SeasonalOn( ) => _sKUitems6Seasonal.PostStateMachineEvent( "seasonalOn" );
        public void SKUitems6itemBtn_Up( ) => _sKUitems6itemBtn.PostStateMachineEvent( "up" );
        public void SKUitems6tooltip_Default( ) => _sKUitems6tooltip.PostStateMachineEvent( "default" );
        public void SKUitems6tooltip_RightTooltip( ) => _sKUitems6tooltip.PostStateMachineEvent( "rightTooltip" );
        public void SKUitems6tooltip_LeftTooltip( ) => _sKUitems6tooltip.PostStateMachineEvent( "leftTooltip" );

        /// <summary>
        /// Same helper set for slot 5.
        /// </summary>
        public void SKUitems5_Hidden( ) => _sKUitems5.PostStateMachineEvent( "hidden" );
        public void SKUitems5_67( ) => _sKUitems5.PostStateMachineEvent( "67" );
        public void SKUitems5_76( ) => _sKUitems5.PostStateMachineEvent( "76" );
        public void SKUitems5_91( ) => _sKUitems5.PostStateMachineEvent( "91" );
        public void SKUitems5_126( ) => _sKUitems5.PostStateMachineEvent( "126" );
        public void SKUitems5_195( ) => _sKUitems5.PostStateMachineEvent( "195" );
        public void SKUitems5_223( ) => _sKUitems5.PostStateMachineEvent( "223" );
        public void SKUitems5_200001( ) => _sKUitems5.PostStateMachineEvent( "200001" );
        public void SKUitems5_200031( ) => _sKUitems5.PostStateMachineEvent( "200031" );
        public void SKUitems5_Dynamic( ) => _sKUitems5.PostStateMachineEvent( "dynamic" );
        public void SKUitems5Seasonal_SeasonalOff( ) => _sKUitems5Seasonal.PostStateMachineEvent( "seasonalOff" );
        public void SKUitems5Seasonal_SeasonalOn( ) => _sKUitems5Seasonal.PostStateMachineEvent( "seasonalOn" );
        public void SKUitems5itemBtn_Up( ) => _sKUitems5itemBtn.PostStateMachineEvent( "up" );
        public void SKUitems5tooltip_Default( ) => _sKUitems5tooltip.PostStateMachineEvent( "default" );
        public void SKUitems5tooltip_RightTooltip( ) => _sKUitems5tooltip.PostStateMachineEvent( "rightTooltip" );
        public void SKUitems5tooltip_LeftTooltip( ) => _sKUitems5tooltip.PostStateMachineEvent( "leftTooltip" );

        /// <summary>
        /// Same helper set for slot 4.
        /// </summary>
        public void SKUitems4_Hidden( ) => _sKUitems4.PostStateMachineEvent( "hidden" );
        public void SKUitems4_67( ) => _sKUitems4.PostStateMachineEvent( "67" );
        public void SKUitems4_76( ) => _sKUitems4.PostStateMachineEvent( "76" );
        public void SKUitems4_91( ) => _sKUitems4.PostStateMachineEvent( "91" );
        public void SKUitems4_126( ) => _sKUitems4.PostStateMachineEvent( "126" );
        public void SKUitems4_195( ) => _sKUitems4.PostStateMachineEvent( "195" );
        public void SKUitems4_223( ) => _sKUitems4.PostStateMachineEvent( "223" );
        public void SKUitems4_200001( ) => _sKUitems4.PostStateMachineEvent( "200001" );
        public void SKUitems4_200031( ) => _sKUitems4.PostStateMachineEvent( "200031" );
        public void SKUitems4_Dynamic( ) => _sKUitems4.PostStateMachineEvent( "dynamic" );
        public void SKUitems4Seasonal_SeasonalOff( ) => _sKUitems4Seasonal.PostStateMachineEvent( "seasonalOff" );
        public void SKUitems4Seasonal_SeasonalOn( ) => _sKUitems4Seasonal.PostStateMachineEvent( "seasonalOn" );
        public void SKUitems4itemBtn_Up( ) => _sKUitems4itemBtn.PostStateMachineEvent( "up" );
        public void SKUitems4tooltip_Default( ) => _sKUitems4tooltip.PostStateMachineEvent( "default" );
        public void SKUitems4tooltip_RightTooltip( ) => _sKUitems4tooltip.PostStateMachineEvent( "rightTooltip" );
        public void SKUitems4tooltip_LeftTooltip( ) => _sKUitems4tooltip.PostStateMachineEvent( "leftTooltip" );

        /// <summary>
        /// Same helper set for slot 3.
        /// </summary>
        public void SKUitems3_Hidden( ) => _sKUitems3.PostStateMachineEvent( "hidden" );
        public void SKUitems3_67( ) => _sKUitems3.PostStateMachineEvent( "67" );
        public void SKUitems3_76( ) => _sKUitems3.PostStateMachineEvent( "76" );
        public void SKUitems3_91( ) => _sKUitems3.PostStateMachineEvent( "91" );
        public void SKUitems3_126( ) => _sKUitems3.PostStateMachineEvent( "126" );
        public void SKUitems3_195( ) => _sKUitems3.PostStateMachineEvent( "195" );
        public void SKUitems3_223( ) => _sKUitems3.PostStateMachineEvent( "223" );
        public void SKUitems3_200001( ) => _sKUitems3.PostStateMachineEvent( "200001" );
        public void SKUitems3_200031( ) => _sKUitems3.PostStateMachineEvent( "200031" );
        public void SKUitems3_Dynamic( ) => _sKUitems3.PostStateMachineEvent( "dynamic" );
        public void SKUitems3Seasonal_SeasonalOff( ) => _sKUitems3Seasonal.PostStateMachineEvent( "seasonalOff" );
        public void SKUitems3Seasonal_SeasonalOn( ) => _sKUitems3Seasonal.PostStateMachineEvent( "seasonalOn" );
        public void SKUitems3itemBtn_Up( ) => _sKUitems3itemBtn.PostStateMachineEvent( "up" );
        public void SKUitems3tooltip_Default( ) => _sKUitems3tooltip.PostStateMachineEvent( "default" );
        public void SKUitems3tooltip_RightTooltip( ) => _sKUitems3tooltip.PostStateMachineEvent( "rightTooltip" );
        public void SKUitems3tooltip_LeftTooltip( ) => _sKUitems3tooltip.PostStateMachineEvent( "leftTooltip" );

        /// <summary>
        /// Same helper set for slot 2.
        /// </summary>
        public void SKUitems2_Hidden( ) => _sKUitems2.PostStateMachineEvent( "hidden" );
        public void SKUitems2_67( ) => _sKUitems2.PostStateMachineEvent( "67" );
        public void SKUitems2_76( ) => _sKUitems2.PostStateMachineEvent( "76" );
        public void SKUitems2_91( ) => _sKUitems2.PostStateMachineEvent( "91" );
        public void SKUitems2_126( ) => _sKUitems2.PostStateMachineEvent( "126" );
        public void SKUitems2_195( ) => _sKUitems2.PostStateMachineEvent( "195" );
        public void SKUitems2_223( ) => _sKUitems2.PostStateMachineEvent( "223" );
        public void SKUitems2_200001( ) => _sKUitems2.PostStateMachineEvent( "200001" );
        public void SKUitems2_200031( ) => _sKUitems2.PostStateMachineEvent( "200031" );
        public void SKUitems2_Dynamic( ) => _sKUitems2.PostStateMachineEvent( "dynamic" );
        public void SKUitems2Seasonal_SeasonalOff( ) => _sKUitems2Seasonal.PostStateMachineEvent( "seasonalOff" );
        public void SKUitems2Seasonal_SeasonalOn( ) => _sKUitems2Seasonal.PostStateMachineEvent( "seasonalOn" );
        public void SKUitems2itemBtn_Up( ) => _sKUitems2itemBtn.PostStateMachineEvent( "up" );
        public void SKUitems2tooltip_Default( ) => _sKUitems2tooltip.PostStateMachineEvent( "default" );
        public void SKUitems2tooltip_RightTooltip( ) => _sKUitems2tooltip.PostStateMachineEvent( "rightTooltip" );
        public void SKUitems2tooltip_LeftTooltip( ) => _sKUitems2tooltip.PostStateMachineEvent( "leftTooltip" );

        /// <summary>
        /// Same helper set for slot 1.
        /// </summary>
        public void SKUitems1_Hidden( ) => _sKUitems1.PostStateMachineEvent( "hidden" );
        public void SKUitems1_67( ) => _sKUitems1.PostStateMachineEvent( "67" );
        public void SKUitems1_76( ) => _sKUitems1.PostStateMachineEvent( "76" );
        public void SKUitems1_91( ) => _sKUitems1.PostStateMachineEvent( "91" );
        public void SKUitems1_126( ) => _sKUitems1.PostStateMachineEvent( "126" );
        public void SKUitems1_195( ) => _sKUitems1.PostStateMachineEvent( "195" );
        public void SKUitems1_223( ) => _sKUitems1.PostStateMachineEvent( "223" );
        public void SKUitems1_200001( ) => _sKUitems1.PostStateMachineEvent( "200001" );
        public void SKUitems1_200031( ) => _sKUitems1.PostStateMachineEvent( "200031" );
        public void SKUitems1_Dynamic( ) => _sKUitems1.PostStateMachineEvent( "dynamic" );
        public void SKUitems1Seasonal_SeasonalOff( ) => _sKUitems1Seasonal.PostStateMachineEvent( "seasonalOff" );
        public void SKUitems1Seasonal_SeasonalOn( ) => _sKUitems1Seasonal.PostStateMachineEvent( "seasonalOn" );
        public void SKUitems1itemBtn_Up( ) => _sKUitems1itemBtn.PostStateMachineEvent( "up" );
        public void SKUitems1tooltip_Default( ) => _sKUitems1tooltip.PostStateMachineEvent( "default" );
        public void SKUitems1tooltip_RightTooltip( ) => _sKUitems1tooltip.PostStateMachineEvent( "rightTooltip" );
        public void SKUitems1tooltip_LeftTooltip( ) => _sKUitems1tooltip.PostStateMachineEvent( "leftTooltip" );

        /// <summary>
        /// Same helper set for slot 0, the slot that SetData fills with the first kept item.
        /// </summary>
        public void SKUitems0_Hidden( ) => _sKUitems0.PostStateMachineEvent( "hidden" );
        public void SKUitems0_67( ) => _sKUitems0.PostStateMachineEvent( "67" );
        public void SKUitems0_76( ) => _sKUitems0.PostStateMachineEvent( "76" );
        public void SKUitems0_91( ) => _sKUitems0.PostStateMachineEvent( "91" );
        public void SKUitems0_126( ) => _sKUitems0.PostStateMachineEvent( "126" );
        public void SKUitems0_195( ) => _sKUitems0.PostStateMachineEvent( "195" );
        public void SKUitems0_223( ) => _sKUitems0.PostStateMachineEvent( "223" );
        public void SKUitems0_200001( ) => _sKUitems0.PostStateMachineEvent( "200001" );
        public void SKUitems0_200031( ) => _sKUitems0.PostStateMachineEvent( "200031" );
        public void SKUitems0_Dynamic( ) => _sKUitems0.PostStateMachineEvent( "dynamic" );
        public void SKUitems0Seasonal_SeasonalOff( ) => _sKUitems0Seasonal.PostStateMachineEvent( "seasonalOff" );
        public void SKUitems0Seasonal_SeasonalOn( ) => _sKUitems0Seasonal.PostStateMachineEvent( "seasonalOn" );
        public void SKUitems0itemBtn_Up( ) => _sKUitems0itemBtn.PostStateMachineEvent( "up" );
        public void SKUitems0tooltip_Default( ) => _sKUitems0tooltip.PostStateMachineEvent( "default" );
        public void SKUitems0tooltip_RightTooltip( ) => _sKUitems0tooltip.PostStateMachineEvent( "rightTooltip" );
        public void SKUitems0tooltip_LeftTooltip( ) => _sKUitems0tooltip.PostStateMachineEvent( "leftTooltip" );

        /// <summary>
        /// One static logger named after this class, shared by all instances. ShowRegularItem uses
        /// it to report SkuIds with no matching slot state.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StashDetailedItemScrollView));
    }
}
