/*
 * Binds the story question scene to IStoriesQuestionView. InitializeComponents finds the question
 * popup, its text node and the button area. The constructor separately searches for an optional
 * great_choice flames badge, and every method that uses the badge tolerates its absence. Callers
 * add answer buttons, can swap the background, set the question text, and await the showQuestion
 * and hideQuestion transitions. The badge shows a gray or normal state and a spent-flames count,
 * with an optional fly animation. Disposing is raised after base disposal.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using XLog;
using ContentSystem.Scenes;
using SF.Common.UI;
using BRITEVEX.Stories.Presenters.Common.Views;

namespace BRITEVEX.Stories.Views.Common
{
    [SceneResourcePathPattern("SlotoStories/Stories_{0}/CutScene/sceneStoriesQuestion@.object")]
    [SceneResource("SlotoStories/Stories_0/CutScene/sceneStoriesQuestion@.object", ScreenConstructor.Visual, SceneVersion.Version3)]
    public class StoryQuestionPopup : UIControlV3, IStoriesQuestionView
    {
        #region Entities
        private readonly ControlNode _flamesNode;
        
        public ControlNode _questionPopup;
        public MultilineBitmapTextNode _txtQuestion;
        public ContainerNode _placeButtons;
        
        #endregion
        
        #region Events

        public event Action Disposing = () => { };

        #endregion

        #region .ctor

        public StoryQuestionPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Looked up once here; if the scene has no great_choice node it stays null, and
            // ShowFlamesBadge and SetFlamesAmount then only return or complete without effect.
            _flamesNode = BfSearch<ControlNode>("great_choice");
        }
        
        #endregion

        #region Implementation of IStoriesQuestionView

        /// <summary>
        /// Read from the button container's bounding rectangle on each access, not cached.
        /// </summary>
        public int Width => _placeButtons.BoundingRect.Width;
        
        public void SetQuestionText(string text)
        {
            _txtQuestion.TextRenderer.Text = text;
        }

        /// <summary>
        /// The old node with id bg is removed from the bg_questions container itself, while the new
        /// node goes into its BgPlace child. If either container is missing, an error is logged and
        /// nothing changes.
        /// </summary>
        public void ChangeBackground(AbstractNode backgroundNode)
        {
            var background = _sceneObject.BfSearch<ContainerNode>("bg_questions");
            if (background != null)
            {
                var bgPlace = background.BfSearch<ContainerNode>("BgPlace");
                if (bgPlace != null)
                {
                    background.RemoveChildById("bg");
                    bgPlace.AddChild(backgroundNode);
                }
                else
                {
                    Log.Error("Can't find background holder with Id: BgPlace");
                }
            }
            else
            {
                Log.Error("Can't find container with Id: bg_questions");
            }
        }

        public void AddElement(StoryAnswerButton answer)
        {
            _placeButtons.AddChild(answer);
        }

        public Task ShowQuestion(CancellationToken cancellationToken)
        {
            return _questionPopup.PostStateMachineEventAsync("showQuestion", cancellationToken);
        }
        
        public Task StartClosing(CancellationToken cancellationToken)
        {
            return _questionPopup.PostStateMachineEventAsync("hideQuestion", cancellationToken);
        }

        public void ShowFlamesBadge(bool gray)
        {
            // When gray is true this posts "dis", and when false it posts "show"; with no badge
            // node the call does nothing.
            _flamesNode?.PostStateMachineEvent(gray ? "dis" : "show");
        }

        public Task SetFlamesAmount(int flamesSpent, bool withAnimation, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The count is written even when withAnimation is false. For example, 12 sets the text
            // to "12" and a completed task is returned.
            var flamesText = _flamesNode?.BfSearch<BitmapTextNode>("txt");
            if (flamesText != null)
            {
                flamesText.TextLineRenderer.Text = flamesSpent.ToString();
            }
            
            if (!withAnimation)
            {
                return Task.CompletedTask;
            }

            // When animating, a missing _flamesNode or "fly" node yields a completed task, like the
            // lines above.
            return _flamesNode
                ?.BfSearch<ControlNode>("fly")
                ?.PostStateMachineEventAsync("show", cancellationToken) ?? Task.CompletedTask;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Here base.Dispose runs first and Disposing is raised afterwards, only for explicit
            // disposal.
            base.Dispose(disposing);
            
            if (disposing)
            {
                Disposing();
            }
        }
        
    /// <summary>
    /// QuestionPopup_ShowQuestion and QuestionPopup_HideQuestion post the same events as
    /// ShowQuestion and StartClosing, but they return no task to wait on.
    /// </summary>
    public void QuestionPopup_EmptyQuestion()
    {
          _questionPopup.PostStateMachineEvent("emptyQuestion");
    }
    public void QuestionPopup_ShowQuestion()
    {
          _questionPopup.PostStateMachineEvent("showQuestion");
    }
    public void QuestionPopup_StaticQuestion()
    {
          _questionPopup.PostStateMachineEvent("staticQuestion");
    }
    public void QuestionPopup_HideQuestion()
    {
          _questionPopup.PostStateMachineEvent("hideQuestion");
    }
    protected override void InitializeComponents()
    {
        _questionPopup = _sceneObject.FindById<ControlNode>("questionPopup");
        _txtQuestion = _questionPopup.FindById<MultilineBitmapTextNode>("txtQuestion");
        _placeButtons = _questionPopup.FindById<ContainerNode>("placeButtons");
        base.InitializeComponents();
    }
    
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoryQuestionPopup));
    }
}
