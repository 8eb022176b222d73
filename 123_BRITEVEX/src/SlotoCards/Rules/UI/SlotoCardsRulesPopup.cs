/*
 * Popup view for the rules pages: it shows one page image in the background holder and closes with
 * CloseAll or BackToAlbums from its close and back buttons. InitPaginator builds a paginator over
 * page indexes on the two arrow buttons and forwards its switches as SwitchClicked. The owner
 * answers by passing a new image stream to UpdatePageContent. InitializeComponents looks the
 * buttons up in the scene by id, and the constructor subscribes to them, so they must be found
 * before the constructor body runs.
 */
using System;
using System.IO;
using System.Linq;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ContentSystem.Scenes;
using ContentSystem.Types;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common.Network;
using SF.Common.Network.UrlTweak;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Core.ext;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.SlotoCards.UI;

namespace BRITEVEX.SlotoCards.Rules.UI
{
    [SceneResource("SlotoCards/Rules/sceneRules@.object", ScreenConstructor.FromBottom, SceneVersion.v2)]
    public class SlotoCardsRulesPopup : PopupV3<CollectiblesPopupResult>
    {
        private readonly SlotoCardsPaginator<int>.Builder _paginatorBuilder;

        private SlotoCardsPaginator<int> _paginatorComponent;

        //CreateHolders
        private readonly WebImageNode _image;
        //Holders

        public ControlNode _backgroundHolder;
        public ButtonNode _arrowBtnBackSet;
        public ButtonNode _arrowBtnNextSet;
        public ButtonNode _backBtn;
        public ButtonNode _closeBtn;

        /// <summary>
        /// Starts with a no-op handler, so Invoke never hits a null delegate.
        /// </summary>
        public event Action<int> SwitchClicked = _=>{};

        public SlotoCardsRulesPopup(ContainerNode node,
                                    IHierarchicContentManager contentManager,
                                    WebImageLoader webImageLoader,
                                    SlotoCardsPaginator<int>.Builder paginatorBuilder)
            : base(node, contentManager)
        {
            _paginatorBuilder = paginatorBuilder;

            _closeBtn.Clicked += () => DoClose(CollectiblesPopupResult.CloseAll);
            _backBtn.Clicked += () => DoClose(CollectiblesPopupResult.BackToAlbums);

            // The image node is created in code rather than found in the scene, and it is placed
            // inside the background holder.
            _image = new WebImageNode(Game, webImageLoader ) {SuppressEarlyClean = true};
            _backgroundHolder.AddChild(_image);
        }

        #region CustomCode
        //Start Custom Code
        public void InitPaginator(int pageCount)
        {
            // Pages are plain indexes: a count of 3 gives 0, 1, 2 and the paginator starts at 0; a
            // count of 0 gives an empty set.
            var pages = Enumerable.Range(0, pageCount).ToArray();
            _paginatorComponent = _paginatorBuilder.Build(pages, 0, _arrowBtnBackSet, _arrowBtnNextSet);
            _paginatorComponent.SwitchClicked += PaginatorSwitchClicked;
        }

        private void PaginatorSwitchClicked(int pageIndex)
        {
            // Re-raised so the owner subscribes only to the popup and not to the paginator.
            SwitchClicked.Invoke(pageIndex);
        }

        public void UpdatePageContent(Stream stream)
        {
            // Replaces the shown image with the stream the owner fetched for the selected page.
            _image.Stream = stream;
        }

        protected override void Dispose(bool disposing)
        {
            // The paginator exists only after InitPaginator, so the guard covers a popup disposed
            // before then.
            if (disposing && _paginatorComponent != null)
            {
                _paginatorComponent.SwitchClicked -= PaginatorSwitchClicked;
            }

            base.Dispose(disposing);
        }

        #endregion


        //Start Custom Code
        public void ArrowBtnBackSet_NoSoundHover()
        {
            // The hover and up callbacks for each button only post the matching named event to
            // that button's state machine.
            _arrowBtnBackSet.PostStateMachineEvent("noSoundHover");
        }

        //Finish Custom Code
        //Start Custom Code
        public void ArrowBtnBackSet_YesSoundHover()
        {
            _arrowBtnBackSet.PostStateMachineEvent("yesSoundHover");
        }

        //Finish Custom Code
        //Start Custom Code
        public void ArrowBtnBackSet_Up()
        {
            _arrowBtnBackSet.PostStateMachineEvent("up");
        }

        //Finish Custom Code
        //Start Custom Code
        public void ArrowBtnNextSet_NoSoundHover()
        {
            _arrowBtnNextSet.PostStateMachineEvent("noSoundHover");
        }

        //Finish Custom Code
        //Start Custom Code
        public void ArrowBtnNextSet_YesSoundHover()
        {
            _arrowBtnNextSet.PostStateMachineEvent("yesSoundHover");
        }

        //Finish Custom Code
        //Start Custom Code
        public void ArrowBtnNextSet_Up()
        {
            _arrowBtnNextSet.PostStateMachineEvent("up");
        }

        //Finish Custom Code
        //Start Custom Code
        public void BackBtn_NoSoundHover()
        {
            // Back button callbacks, posting the same three events as the arrow buttons.
            _backBtn.PostStateMachineEvent("noSoundHover");
        }

        //Finish Custom Code
        //Start Custom Code
        public void BackBtn_YesSoundHover()
        {
            _backBtn.PostStateMachineEvent("yesSoundHover");
        }

        //Finish Custom Code
        //Start Custom Code
        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }

        //Finish Custom Code
        //Start Custom Code
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        //Finish Custom Code
        //Start Custom Code
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        //Finish Custom Code
        //Start Custom Code
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        //Finish Custom Code
        
        protected override void InitializeComponents()
        {
            // Each id must match a node id in the scene resource named on the class.
            _backgroundHolder = _sceneObject.FindById<ControlNode>("BackgroundHolder");
            _arrowBtnBackSet = _sceneObject.FindById<ButtonNode>("ArrowBtnBackSet");
            _arrowBtnNextSet = _sceneObject.FindById<ButtonNode>("ArrowBtnNextSet");
            _backBtn = _sceneObject.FindById<ButtonNode>("BackBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
