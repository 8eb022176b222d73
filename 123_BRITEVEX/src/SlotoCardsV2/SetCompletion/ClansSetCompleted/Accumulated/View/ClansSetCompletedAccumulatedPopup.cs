/*
 * Popup view built from a scene resource. InitializeComponents looks up named nodes in the scene
 * object and stores them in public fields. The constructor turns the close and collect button
 * clicks into the CloseClicked and CollectClicked events, and the hardware back button also raises
 * CloseClicked; OnDeinitialize removes the click handlers. Text setters write strings into text
 * nodes, and each animation method posts a named event to a node's state machine.
 */
using Monosyne;
using Monosyne.Renderers;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.View;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View
{
    [SceneResource( "SlotoCardsVer2/Album/Popups/ClansFinishSet/sceneSCPopupsClansAccumulatedFinishSet@.object", ScreenConstructor.Content )]
    public class ClansSetCompletedAccumulatedPopup : PopupV3< Unit >, IClansSetCompletedAccumulatedPopup
    {
        public ControlNode _collectiblesAccumulatedSetPopup;
        public ContainerNode _dialog;
        public LayeredBitmap2TextNode _coinsAmountTxt;
        public LayeredBitmap2TextNode _clansAmountTxt;
        public ContainerNode _containerForSets;
        public ContainerNode _subheadTxt;
        public ContainerNode _headerOffline;
        public ControlNode _btnContainer;
        public ButtonNode _closeBtn;
        public ContainerNode _coinsBounds;
        public BitmapTextNode _subHeaderTxt_clanDidIt2;
        public BitmapTextNode _headerTxt_offlineSetsCompleted;
        public ButtonNode _collectBtn;
        public BitmapTextNode _btnText_awesome;

        public ClansSetCompletedAccumulatedPopup( ContainerNode node, IHierarchicContentManager contentManager )
            : base( node, contentManager )
        {
            // The fields must already be filled when this body runs, because the handlers are
            // added to them directly.
            _closeBtn.Clicked += OnCloseClicked;
            _collectBtn.Clicked += OnCollectClicked;
        }


        /// <summary>
        /// Starting with an empty delegate lets the event be raised with no subscribers without a
        /// null check.
        /// </summary>
        public event Action CollectClicked = delegate {};
        
        public event Action CloseClicked = delegate {};
        
        public Game SceneGame => Game;

        public ContainerNode SetsContainer => _containerForSets;

        protected override void OnDeinitialize()
        {
            // Removes the button handlers added in the constructor before the base
            // deinitialization runs.
            _closeBtn.Clicked -= OnCloseClicked;
            _collectBtn.Clicked -= OnCollectClicked;

            base.OnDeinitialize();
        }

        /// <summary>
        /// The back button behaves exactly like the close button.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseClicked();
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }

        private void OnCollectClicked()
        {
            CollectClicked();
        }

        public void SetSetsAmount( string setsAmount )
        {
            // Replaces the header text with the given string; the presenter passes the number of
            // completed sets.
            _headerTxt_offlineSetsCompleted.TextRenderer.Text = setsAmount;
        }

        public void SetCoinsReward( string coins )
        {
            // Writes the coins text through its line renderer.
            _coinsAmountTxt.TextLineRenderer.Text = coins;
        }

        public void SetClanPointsReward( string clanPoints )
        {
            _clansAmountTxt.TextLineRenderer.Text = clanPoints;
        }

        public void ShowAwesomeButton()
        {
            // Reveals the button container by posting "showButton" to its state machine.
            BtnContainer_ShowButton();
        }

        #region Animations

        public void CollectiblesAccumulatedSetPopup_ShowSetOfflinePopup()
        {
            // Each event name must match a state machine event defined on that node in the scene.
            _collectiblesAccumulatedSetPopup.PostStateMachineEvent( "showSetOfflinePopup" );
        }

        public void CollectiblesAccumulatedSetPopup_HideSetOfflinePopup()
        {
            _collectiblesAccumulatedSetPopup.PostStateMachineEvent( "hideSetOfflinePopup" );
        }

        public void BtnContainer_HideBtn()
        {
            _btnContainer.PostStateMachineEvent( "hideBtn" );
        }

        public void BtnContainer_ShowButton()
        {
            _btnContainer.PostStateMachineEvent( "showButton" );
        }

        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent( "noSoundHover" );
        }

        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent( "yesSoundHover" );
        }
        
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent( "up" );
        }
        
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent( "noSoundHover" );
        }
        
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent( "yesSoundHover" );
        }
        
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent( "up" );
        }
        #endregion

        protected override void InitializeComponents()
        {
            // Lookups are chained: each node is searched under a parent found just before it, so a
            // parent must be resolved before its children, and the base initialization runs last.
            _collectiblesAccumulatedSetPopup = _sceneObject.FindById< ControlNode >( "CollectiblesAccumulatedSetPopup" );
            _dialog = _collectiblesAccumulatedSetPopup.FindById< ContainerNode >( "dialog" );
            _coinsAmountTxt = _dialog.FindById< LayeredBitmap2TextNode >( "coinsAmountTxt" );
            _clansAmountTxt = _dialog.FindById< LayeredBitmap2TextNode >( "clansAmountTxt" );
            _containerForSets = _dialog.FindById< ContainerNode >( "containerForSets" );
            _subheadTxt = _dialog.FindById< ContainerNode >( "subheadTxt" );
            _headerOffline = _dialog.FindById< ContainerNode >( "headerOffline" );
            _btnContainer = _dialog.FindById< ControlNode >( "btnContainer" );
            _closeBtn = _dialog.FindById< ButtonNode >( "CloseBtn" );
            _coinsBounds = _dialog.FindById< ContainerNode >( "CoinsBounds" );
            _subHeaderTxt_clanDidIt2 = _subheadTxt.FindById< BitmapTextNode >( "subHeaderTxt_clanDidIt2" );
            _headerTxt_offlineSetsCompleted = _headerOffline.FindById< BitmapTextNode >( "headerTxt_offlineSetsCompleted" );
            _collectBtn = _btnContainer.FindById< ButtonNode >( "collectBtn" );
            _btnText_awesome = _collectBtn.FindById< BitmapTextNode >( "btnText_awesome" );
            base.InitializeComponents();
        }

    }
}
