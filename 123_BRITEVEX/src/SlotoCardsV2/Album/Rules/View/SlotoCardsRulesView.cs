/*
 * Rules popup view. It binds scene nodes by id, places a web image node under the background
 * holder and exposes the arrow buttons for paging. SetImageUrl sets the image URL and returns a
 * task that completes when the image node raises Loaded. The callback methods forward hover and
 * release events to each button's state machine.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using WebImageLoader = SF.Common.Network.WebImageLoader;

namespace BRITEVEX.SlotoCardsV2.Album.Rules.View
{
    [SceneResource("SlotoCardsVer2/AlbumMenu/Rules/sceneRules@.object", ScreenConstructor.ResX1280, 
        ContentSystem.Scenes.SceneVersion.Version3)]
    public class SlotoCardsRulesView : PopupV3<Unit>, ISlotoCardsRulesView
    {
        #region Components

        /// <summary>
        /// These fields are assigned by scene id in InitializeComponents. The constructor already
        /// reads _closeBtn and _backgroundHolder, so they must be set by the time the base
        /// constructor returns.
        /// </summary>
        public ControlNode _backgroundHolder;
        public Monosyne.Scene.V3.Widgets.ButtonNode _arrowBtnBackSet;
        public Monosyne.Scene.V3.Widgets.ButtonNode _arrowBtnNextSet;
        public Monosyne.Scene.V3.Widgets.ButtonNode _closeBtn;
        
        #endregion
        
        private readonly WebImageNode _pageImage;

        /// <summary>
        /// Completion source shared by every SetImageUrl call that is still waiting for a Loaded.
        /// </summary>
        private TaskCompletionSource<Unit> _pendingLoad;

        #region Constructors

        public SlotoCardsRulesView(ContainerNode node, IHierarchicContentManager contentManager, 
            WebImageLoader webImageLoader) : base(node, contentManager)
        {
            HandleCloseButton(_closeBtn);
            // One image node is reused for every page, with early cleaning suppressed, as a child
            // of the background holder.
            _pageImage = new WebImageNode(Game, webImageLoader, true) {SuppressEarlyClean = true};
            _backgroundHolder.AddChild(_pageImage);
            // A single Loaded handler completes whatever source is pending. TrySetResult makes
            // repeated Loaded events harmless, and a Loaded event with nothing pending is ignored.
            _pageImage.Loaded += (b) => _pendingLoad?.TrySetResult(Unit.Nothing);
        }

        #endregion

        public Monosyne.Scene.V3.Widgets.ButtonNode PrevButton => _arrowBtnBackSet;

        public Monosyne.Scene.V3.Widgets.ButtonNode NextButton => _arrowBtnNextSet;

        /// <summary>
        /// Completes when the image node reports Loaded. A single handler serves every call, and a
        /// load that never fires leaves the task pending, so callers add their
        /// own timeout.
        /// </summary>
        public Task<Unit> SetImageUrl(string pageUrl)
        {
            // Example: if page 1 and then page 2 are requested before either loads, both callers
            // get the same task, and it completes on the first Loaded.
            if (_pendingLoad == null || _pendingLoad.Task.IsCompleted)
                _pendingLoad = new TaskCompletionSource<Unit>();
            var tcs = _pendingLoad;
            _pageImage.Url = pageUrl;
            return tcs.Task;
        }

        #region ComponentCallbacks
        
            /// <summary>
            /// Scene callbacks: each one posts a named hover or release event to the matching
            /// button's state machine.
            /// </summary>
            public void ArrowBtnBackSet_NoSoundHover() => _arrowBtnBackSet.PostStateMachineEvent("noSoundHover");
            public void ArrowBtnBackSet_YesSoundHover() => _arrowBtnBackSet.PostStateMachineEvent("yesSoundHover");
            public void ArrowBtnBackSet_Up() => _arrowBtnBackSet.PostStateMachineEvent("up");
        
            public void ArrowBtnNextSet_NoSoundHover() => _arrowBtnNextSet.PostStateMachineEvent("noSoundHover");
            public void ArrowBtnNextSet_YesSoundHover() => _arrowBtnNextSet.PostStateMachineEvent("yesSoundHover");
            public void ArrowBtnNextSet_Up() => _arrowBtnNextSet.PostStateMachineEvent("up");
        
            public void CloseBtn_NoSoundHover() => _closeBtn.PostStateMachineEvent("noSoundHover");
            public void CloseBtn_YesSoundHover() => _closeBtn.PostStateMachineEvent("yesSoundHover");
            public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");
        
        #endregion
        
        #region Overrides of ContentView<Unit>

        /// <summary>
        /// The fields are assigned before the base call, so they are already set for anything the
        /// base initialization does.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("BackgroundHolder");
            _arrowBtnBackSet = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("ArrowBtnBackSet");
            _arrowBtnNextSet = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("ArrowBtnNextSet");
            _closeBtn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }

        #endregion
    }
}
