    /*
     * Backs the popup shown when a shiny album is completed, bound to a V3 scene object through
     * the SceneResource attribute. InitializeComponents looks up the named scene nodes into public
     * fields, the constructor then subscribes to the collect and close buttons, and OnDeinitialize
     * removes those handlers. Collect clicks, close clicks and the back button all raise the
     * single CollectClicked event, so every way out goes through the same handler. Other methods
     * set the reward text, insert a logo node and post named state-machine events to the popup and
     * buttons.
     */
    using System;
    using System.Collections.Generic;
    using SF.Common.UI;
    using SF.Common.UI.Controls.V3;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Single.View
    {
        [SceneResource(
            "SlotoCardsVer2/Album/Popups/ShinyFinishAlbum/sceneSCShinyPopupsFinishAlbum@.object", 
            ScreenConstructor.NodeAndContentManager,
            ContentSystem.Scenes.SceneVersion.V3)]
        public class ShinyAlbumCompletedPopupView : PopupV3<Unit>, IShinyAlbumCompletedPopupView
        {

            /// <summary>
            /// Initialized with an empty delegate so it can be raised without subscribers and
            /// without a null check.
            /// </summary>
            public event Action CollectClicked = delegate { };
            
            /// <summary>
            /// The handler subscriptions need _collectBtn and _closeBtn already assigned, so the
            /// node lookups in InitializeComponents must have run by the time the base constructor
            /// returns.
            /// </summary>
            public ShinyAlbumCompletedPopupView(
				
				ContainerNode node, 
				
				IHierarchicContentManager contentManager) : 
				base(node, contentManager)
            {
                _collectBtn.Clicked += OnCollectClicked;
                _closeBtn.Clicked += OnCloseClicked;
            }
		
		/// <summary>
        /// _shinyAlbumPopup : ControlNode
        /// </summary>
				public global::Monosyne.Scene.V3.ControlNode _shinyAlbumPopup;
		/// <summary>
        /// _dialog : ContainerNode
        /// </summary>
				public global::Monosyne.Scene.V3.ContainerNode _dialog;
		/// <summary>
        /// _dynamicAlbum : ContainerNode
        /// </summary>
				public global::Monosyne.Scene.V3.ContainerNode _dynamicAlbum;
		/// <summary>
        /// _win : LayeredBitmap3TextNode
        /// </summary>
				public global::Monosyne.Scene.V3.LayeredBitmap3TextNode _win;
		/// <summary>
        /// _subHeader_completingAlbum : LayeredBitmap3TextNode
        /// </summary>
				public global::Monosyne.Scene.V3.LayeredBitmap3TextNode _subHeader_completingAlbum;
		/// <summary>
        /// _collectBtn : ButtonNode
        /// </summary>
				public global::Monosyne.Scene.V3.Widgets.ButtonNode _collectBtn;
		/// <summary>
        /// _closeBtn : ButtonNode
        /// </summary>
				public global::Monosyne.Scene.V3.Widgets.ButtonNode _closeBtn;
		/// <summary>
        /// _coinsBounds : ContainerNode
        /// </summary>
				public global::Monosyne.Scene.V3.ContainerNode _coinsBounds;
		/// <summary>
        /// _headerTxt : BitmapTextNode[]
        /// </summary>
				public global::System.Collections.Generic.IReadOnlyCollection<global::Monosyne.Scene.V3.BitmapTextNode> _dialogheaderTxt;
		/// <summary>
        /// _btnText_collectNow : BitmapTextNode
        /// </summary>
				public global::Monosyne.Scene.V3.BitmapTextNode _btnText_collectNow;
            
		/// <summary>
        /// Gets the scene game.
        /// </summary>
        public Game SceneGame
        {
            // Exposes the base class's Game object under a public name.
            get
            {
                return Game;
            }
        }

        /// <summary>
        /// Exposes the CoinsBounds container found inside the dialog as the coins target node.
        /// </summary>
        public ContainerNode CoinsTarget => _coinsBounds;
            
		/// <summary>
		/// Removes the handlers added in the constructor before base teardown, so the buttons keep
		/// no references back to this view.
		/// </summary>
		protected override void OnDeinitialize()
        {
            _collectBtn.Clicked -= OnCollectClicked;
            _closeBtn.Clicked -= OnCloseClicked;

            base.OnDeinitialize();
        }

        /// <summary>
        /// The back button is treated the same as collect instead of as a plain dismiss.
        /// </summary>
        protected override void OnBackButton()
        {
            CollectClicked();
        }
        
        public void PlayPopupOpenAnimation()
        {
            ShinyAlbumPopup_ShowAlbumPopup();
        }

        /// <summary>
        /// Adds the given node as a child of the dynamicAlbum container; each call adds another
        /// child and removes none.
        /// </summary>
        public void SetLogo(WebImageNode node)
        {
            _dynamicAlbum.AddChild(node);
        }

        /// <summary>
        /// The string is shown unchanged on the win text node through its line renderer, cast to
        /// ITextRenderer, so formatting the amount is left to the caller.
        /// </summary>
        public void SetRewardCoins(string valueStr)
        {
            ((ITextRenderer)_win.TextLineRenderer).Text = valueStr;
        }
        
        private void OnCollectClicked()
        {
            CollectClicked();
        }
        
        /// <summary>
        /// Closing also raises CollectClicked, so dismissing the popup still takes the collect
        /// path.
        /// </summary>
        private void OnCloseClicked()
        {
            CollectClicked();
        }
        	/// <summary>
        /// The commands interface.
        /// </summary>
		#region Commands Methods for _shinyAlbumPopup
                /// <summary>
        /// showAlbumPopup command
        /// </summary>
        public void ShinyAlbumPopup_ShowAlbumPopup()
        {
            // Event names are posted as strings and must match the state machine defined in the
            // scene.
            _shinyAlbumPopup.PostStateMachineEvent("ShowAlbumPopup");
        }
        	
        /// <summary>
        /// showAlbumPopupFadeOut command
        /// </summary>
        public void ShinyAlbumPopup_ShowAlbumPopupFadeOut()
        {
            _shinyAlbumPopup.PostStateMachineEvent("ShowAlbumPopupFadeOut");
        }
        #endregion
        	/// <summary>
        /// The commands interface.
        /// </summary>
		#region Commands Methods for _collectBtn
                /// <summary>
        /// noSoundHover command
        /// </summary>
        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }
        	
        /// <summary>
        /// yesSoundHover command
        /// </summary>
        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }
        	
        /// <summary>
        /// up command
        /// </summary>
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }
        #endregion
        	/// <summary>
        /// The commands interface.
        /// </summary>
		#region Commands Methods for _closeBtn
                /// <summary>
        /// noSoundHover command
        /// </summary>
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }
        	
        /// <summary>
        /// yesSoundHover command
        /// </summary>
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }
        	
        /// <summary>
        /// up command
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        #endregion

        /// <summary>
        /// Nodes are found top-down: the popup root from the scene object, most other nodes inside
        /// the dialog, and the collect button's text inside the collect button, so each lookup
        /// depends on its parent having been found first. All fields are assigned before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _shinyAlbumPopup = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("ShinyAlbumPopup");
                                        _dialog = _shinyAlbumPopup.FindById<global::Monosyne.Scene.V3.ContainerNode>("dialog");
                                        _dynamicAlbum = _dialog.FindById<global::Monosyne.Scene.V3.ContainerNode>("dynamicAlbum");
                                        _win = _dialog.FindById<global::Monosyne.Scene.V3.LayeredBitmap3TextNode>("win");
                                        _subHeader_completingAlbum = _dialog.FindById<global::Monosyne.Scene.V3.LayeredBitmap3TextNode>("subHeader_completingAlbum");
                                        _collectBtn = _dialog.FindById<global::Monosyne.Scene.V3.Widgets.ButtonNode>("collectBtn");
                                        _closeBtn = _dialog.FindById<global::Monosyne.Scene.V3.Widgets.ButtonNode>("CloseBtn");
                                        _coinsBounds = _dialog.FindById<global::Monosyne.Scene.V3.ContainerNode>("CoinsBounds");
                                        // FindAllById returns a read-only collection of
                                        // BitmapTextNode matches for headerTxt instead of a single
                                        // node.
                                        _dialogheaderTxt = _dialog.FindAllById<global::Monosyne.Scene.V3.BitmapTextNode>("headerTxt");
                                        _btnText_collectNow = _collectBtn.FindById<global::Monosyne.Scene.V3.BitmapTextNode>("btnText_collectNow");
            
			base.InitializeComponents();
		}
		}
    }
