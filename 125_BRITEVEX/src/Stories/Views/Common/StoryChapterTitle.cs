/*
 * Shows a story chapter's title popup with the chapter number and title text, and reports when the
 * player taps the scene. The popup's state machine plays the show and hide animations as awaitable
 * tasks. A release on the touch area raises SceneTouched, and disposal raises Disposing before the
 * touch handler is removed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using SF.Common.UI;
using BRITEVEX.Stories.Presenters.Common.Views;
 
namespace BRITEVEX.Stories.Views.Common
{
    [SceneResourcePathPattern("SlotoStories/Stories_{0}/CutScene/sceneStoriesTitle@.object")]
    [SceneResourceAttribute("SlotoStories/Stories_0/CutScene/sceneStoriesTitle@.object", ScreenConstructor.None, SceneVersion.None, shared: false)]
    public class StoryChapterTitle : UIControlV3, IStoriesChapterTitleView
    {
        public ControlNode _titlePopup;
        public WidgetNode _touchScene;
        public BitmapTextNode _txtTitle;
        public BitmapTextNode _txtChapterNumber;

        /// <summary>
        /// Both events start with empty handlers, so they can be raised with no subscribers and no
        /// null check.
        /// </summary>
        public event Action Disposing = () => { };

        public event Action SceneTouched = () => { };

        public StoryChapterTitle(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // _touchScene is already assigned here by InitializeComponents, and Dispose removes
            // this handler.
            _touchScene.TouchEvent += OnTouchEvent;
        }

        /// <summary>
        /// Only the release of a touch counts as a tap, so pressing alone never raises
        /// SceneTouched.
        /// </summary>
        private void OnTouchEvent(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
        {
            switch (e)
            {
                case Monosyne.Events.UpEvent upEvent:
                    SceneTouched();
                    break;
            }
        }

        /// <summary>
        /// The chapter number is shown exactly as passed, with no offset added.
        /// </summary>
        public void SetTexts(int chapterIndex, string titleText)
        {
            _txtChapterNumber.TextLineRenderer.Text = chapterIndex.ToString();
            _txtTitle.TextLineRenderer.Text = titleText;
        }

        public Task ShowQuestion(CancellationToken cancellationToken)
        {
            return _titlePopup.PostStateMachineEventAsync("showTitle", cancellationToken);
        }

        public Task Close(CancellationToken cancellationToken)
        {
            return _titlePopup.PostStateMachineEventAsync("hideTitle", cancellationToken);
        }

        /// <summary>
        /// Disposing is raised only for explicit disposal, and before the touch handler is removed
        /// and the base class is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Disposing();

            _touchScene.TouchEvent -= OnTouchEvent;
            base.Dispose(disposing);
        }
        public void TitlePopup_EmptyTitle()
        {
             _titlePopup.PostStateMachineEvent("emptyTitle");
        }

        public void TitlePopup_ShowTitle()
        {
             _titlePopup.PostStateMachineEvent("showTitle");
        }

        public void TitlePopup_StaticTitle()
        {
             _titlePopup.PostStateMachineEvent("staticTitle");
        }

        public void TitlePopup_HideTitle()
        {
             _titlePopup.PostStateMachineEvent("hideTitle");
        }

        protected override void InitializeComponents()
        {
            _titlePopup = _sceneObject.FindById<ControlNode>("titlePopup");
            // The touch area and both texts are children of the title popup, so titlePopup must be
            // found first.
            _touchScene = _titlePopup.FindById<WidgetNode>("touchScene");
            _txtTitle = _titlePopup.FindById<BitmapTextNode>("txtTitle");
            _txtChapterNumber = _titlePopup.FindById<BitmapTextNode>("txtChapterNumber");

            base.InitializeComponents();
        }
    }
}
