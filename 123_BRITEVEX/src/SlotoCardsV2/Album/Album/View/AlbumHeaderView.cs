/*
 * Drives the album header scene. A data object decides which state machine event goes to the
 * SetHeader node and fills the regular and shiny reward texts. Two event filter subscriptions are
 * created in the constructor and hooked up in OnInitialize. They listen for shinyStart and
 * shinyEnd on SetHeader and re-raise them as OnShinyHeaderAnimationStarted and
 * OnShinyHeaderAnimationEnded. Dispose detaches the view when disposing and removes those
 * handlers, and each SetHeader_* method posts one named event and can also be called directly.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.UI.EventFilter;
using BRITEVEX.SlotoCardsV2.Album.Common.Header.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Utils;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    /// <summary>
    /// The class is declared for every listed header scene, and InitializeComponents looks up the
    /// same node ids in any of them, so each scene needs SetHeader, bolls_txt, Amount, AmountShiny
    /// and the nodes beneath them.
    /// </summary>
    [MultiSceneResource(new[] {
        "SlotoCardsVer2/Album/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album13/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album15/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album16/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album18/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album20/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album22/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album23/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album25/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album26/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album28/sceneSCAlbumHeader.object",
        "SlotoCardsVer2/Album30/sceneSCAlbumHeader.object"
    })]
    [SceneResource("SlotoCardsVer2/Album/sceneSCAlbumHeader.object", ScreenConstructor.ExtJson)]
    public class AlbumHeaderView : UIControlV3, IAlbumHeaderView, IAlbumHeaderAnimationEvents
    {
        private readonly IEventFilterSubscriber _shinyAnimationStarted;
        private readonly IEventFilterSubscriber _shinyAnimationFinished;

        public ControlNode _setHeader;
        public ControlNode _bolls_txt;
        public RenderTargetNode _amount;
        public RenderTargetNode _amountShiny;
        public LinearLayoutGroupNode _bolls_txt_;
        public BitmapTextNode _amountTxt;
        public BitmapTextNode _amountTxtShiny;
        public BitmapTextNode _header_2;
        public BitmapTextNode _header_1;
        public BitmapTextNode _header_0;

        // Both events start with an empty handler, so Invoke in the relay methods never meets a
        // null delegate even when nobody has subscribed.
        public event Action OnShinyHeaderAnimationStarted = delegate { };
        public event Action OnShinyHeaderAnimationEnded = delegate { };

        public AlbumHeaderView(ContainerNode rootNode, IHierarchicContentManager contentManager, IEventFilterSubscriptionFactory eventFilterSubscriptionFactory) : base(rootNode, contentManager)
        {
            // Two separate subscribers are used because each is given one event name and one
            // handler in OnInitialize.
            _shinyAnimationStarted = eventFilterSubscriptionFactory.Create();
            _shinyAnimationFinished = eventFilterSubscriptionFactory.Create();
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            _shinyAnimationStarted.OnEvent += OnShinyAnimationStarted;
            // Listens for shinyStart raised on _setHeader, so _setHeader must already be assigned
            // when this runs.
            _shinyAnimationStarted.Subscribe("shinyStart", null, _setHeader);
            
            _shinyAnimationFinished.OnEvent += OnShinyAnimationFinished;
            _shinyAnimationFinished.Subscribe("shinyEnd", null, _setHeader);
        }

        private void OnShinyAnimationStarted()
        {
            OnShinyHeaderAnimationStarted.Invoke();
        }

        private void OnShinyAnimationFinished()
        {
            OnShinyHeaderAnimationEnded.Invoke();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.DetachFromParent();
            
            // Handlers are removed whatever the disposing flag is, while detaching from the parent
            // happens only on explicit disposal.
            _shinyAnimationStarted.OnEvent -= OnShinyAnimationStarted;
            _shinyAnimationFinished.OnEvent -= OnShinyAnimationFinished;
            
            base.Dispose(disposing);
        }
        
        public void SetData(AlbumHeaderViewData data)
        {
            // A null data leaves the header as it was: no text is written and no state event is
            // posted.
            if (data == null)
            {
                return;
            }

            // The shiny part is taken from the data itself, so callers pass one object with
            // ShinableViewData set or left null.
            ApplyViewData(data.ShinableViewData, data);
        }

        // regularViewData must not be null, as its Reward is read first; a null shinableViewData
        // takes the plain header path and leaves the shiny amount text untouched.
        public void ApplyViewData(AlbumHeaderViewData shinableViewData, AlbumHeaderViewData regularViewData)
        {
            _amountTxt.TextLineRenderer.Text = regularViewData.Reward;

            if (shinableViewData != null)
            {
                SetShinableHeaderState(regularViewData.AlbumHeaderViewState, shinableViewData.AlbumHeaderViewState);

                _amountTxtShiny.TextLineRenderer.Text = shinableViewData.Reward;
            }
            else
            {
                SetRegularHeaderState(regularViewData.AlbumHeaderViewState);
            }
        }

        private void SetShinableHeaderState(AlbumHeaderViewState regularHeaderViewState,
            AlbumHeaderViewState shinableHeaderViewState)
        {
            // The shiny state wins. With shiny Completed the header shows allAlbumsCompleted even
            // if the regular album is not complete. With regular Completed and shiny not, it shows
            // headerCompletedShowRotation, and otherwise headerShowRotation.
            if (shinableHeaderViewState == AlbumHeaderViewState.Completed)
            {
                SetHeader_AllAlbumsCompleted();
            }
            else if (regularHeaderViewState == AlbumHeaderViewState.Completed)
            {
                SetHeader_HeaderCompletedShowRotation();
            }
            else
            {
                SetHeader_HeaderShowRotation();
            }
        }

        private void SetRegularHeaderState(AlbumHeaderViewState headerViewState)
        {
            // Without shiny data there are only two outcomes: albumCompleted for Completed, and
            // headerShow for any other state.
            if (headerViewState == AlbumHeaderViewState.Completed)
            {
                SetHeader_AlbumCompleted();
            }
            else
            {
                SetHeader_HeaderShow();
            }
        }

        public void SetActive(bool active)
        {
            // Only visibility changes; no state machine event is posted here.
            Hidden = !active;
        }

        public void SetHeader_HeaderShow() => _setHeader.PostStateMachineEvent("headerShow");

        public void SetHeader_AlbumCompleted() => _setHeader.PostStateMachineEvent("albumCompleted");

        public void SetHeader_HeaderShowRotation() => _setHeader.PostStateMachineEvent("headerShowRotation");

        public void SetHeader_HeaderCompletedShowRotation() => _setHeader.PostStateMachineEvent("headerCompletedShowRotation");

        public void SetHeader_AllAlbumsCompleted() => _setHeader.PostStateMachineEvent("allAlbumsCompleted");

        // SetData and ApplyViewData never choose headerHide; it is posted only when a caller
        // invokes this method.
        public void SetHeader_HeaderHide() => _setHeader.PostStateMachineEvent("headerHide");

        protected override void InitializeComponents()
        {
            // Lookups descend step by step: the amount texts sit under Amount and AmountShiny, and
            // the three header texts under the bolls_txt_ layout group, so a renamed parent breaks
            // every lookup beneath it.
            _setHeader = _sceneObject.FindById<ControlNode>("SetHeader");
            _bolls_txt = _setHeader.FindById<ControlNode>("bolls_txt");
            _amount = _setHeader.FindById<RenderTargetNode>("Amount");
            _amountShiny = _setHeader.FindById<RenderTargetNode>("AmountShiny");
            _bolls_txt_ = _bolls_txt.FindById<LinearLayoutGroupNode>("bolls_txt_");
            _amountTxt = _amount.FindById<BitmapTextNode>("AmountTxt");
            _amountTxtShiny = _amountShiny.FindById<BitmapTextNode>("AmountTxtShiny");
            _header_2 = _bolls_txt_.FindById<BitmapTextNode>("header_2");
            _header_1 = _bolls_txt_.FindById<BitmapTextNode>("header_1");
            _header_0 = _bolls_txt_.FindById<BitmapTextNode>("header_0");
            base.InitializeComponents();
        }
    }
}
