/*
 * Binds the new-content popup scene to the IStoriesNewContentAvailableView contract.
 * InitializeComponents looks up the scene's nodes by id into the public fields. The constructor
 * then forwards clicks on the keep-playing, unlock-now, yes, no and exit buttons as view events.
 * The interface methods set the two amount labels and post named events such as show and hide to
 * the state machines of the popup root and its confirmation dialog. The other public methods each
 * post one state-machine event to one node and return no task. Disposing is raised before base
 * cleanup, and only when disposing is true.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using SF.Common.UI;
using BRITEVEX.Stories.Presenters.Common.Views;

namespace BRITEVEX.Stories.Views.Common
{
    using Widgets = Monosyne.Scene.V3.Widgets;

    /// <summary>
    /// The {0} in the path pattern picks a Stories_N folder, while the SceneResource attribute
    /// names the Stories_0 copy of the scene for the Visual constructor and SceneVersion.Version3.
    /// </summary>
    [SceneResourcePathPattern("SlotoStories/Stories_{0}/Popups/Continued/sceneNewContent@.object")]
    [SceneResource("SlotoStories/Stories_0/Popups/Continued/sceneNewContent@.object", ScreenConstructor.Visual, SceneVersion.Version3)]
    public class StoryNewContentAvailable : UIControlV3, IStoriesNewContentAvailableView
    {
        #region Entities
        
        public ControlNode _popupNewContant;
        public BitmapTextNode _txt_currentAmount;
        public MultilineBitmapTextNode _txt_0;
        public BitmapTextNode _txt_newContentAmount;
        public MultilineBitmapTextNode _txt_3;
        public Widgets.ButtonNode _btn_keepPlaying;
        public Widgets.ButtonNode _btn_unlockNow;
        public ControlNode _confirmation_dialog;
        public ControlNode _sound;
        /// <summary>
        /// Filled with FindAllById, so it holds every node under the popup whose id is txt_1, which
        /// may be more than one.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<MultilineBitmapTextNode> _popupNewContanttxt_1;
        public ControlNode _shimmer;
        public BitmapTextNode _txt_2;
        public ControlNode _shimmerRight;
        public BitmapTextNode _txt_4;
        public Widgets.ButtonNode _btn_exit;
        public MultilineBitmapTextNode _txt_6;
        public MultilineBitmapTextNode _txt_5;
        public Widgets.ButtonNode _btn_yes;
        public Widgets.ButtonNode _btn_no;
        public BitmapTextNode _txt_8;
        public BitmapTextNode _txt_7;
        
        #endregion
        
        #region Implementation of IStoriesNewContentAvailableView

        /// <summary>
        /// Each event starts with an empty handler, so the class can raise it without a null check
        /// even when nothing has subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action KeepPlayingClicked = () => { };
        public event Action UnlockNowClicked = () => { };
        public event Action UnlockNowConfirmedClicked = () => { };
        public event Action ConfirmationDialogCancelClicked = () => { };

        #endregion

        #region .ctor

        /// <summary>
        /// The body subscribes to button fields, so InitializeComponents must already have filled
        /// them when it runs; a null button here would throw NullReferenceException.
        /// </summary>
        public StoryNewContentAvailable(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _btn_keepPlaying.Clicked += () => KeepPlayingClicked();
            _btn_unlockNow.Clicked += () => UnlockNowClicked();
            _btn_yes.Clicked += () => UnlockNowConfirmedClicked();
            _btn_no.Clicked += () => ConfirmationDialogCancelClicked();
            // The exit button and the no button raise the same cancel event, so subscribers cannot
            // tell which one was pressed.
            _btn_exit.Clicked += () => ConfirmationDialogCancelClicked();
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // Disposing fires only for explicit disposal, not from a finalizer, and before
            // base.Dispose, so handlers run while base cleanup has not yet happened.
            if (disposing)
            {
                Disposing();
            }
            
            base.Dispose(disposing);
        }

        #endregion

        public Task ShowQuestion(CancellationToken cancellationToken)
        {
            // Unlike PopupNewContant_Show, this returns the task of the posted "show" event, which
            // the caller can await and cancel through the token.
            return _popupNewContant.PostStateMachineEventAsync("show", cancellationToken);
        }

        public Task HideQuestion(CancellationToken cancellationToken)
        {
            return _popupNewContant.PostStateMachineEventAsync("hide", cancellationToken);
        }

        public void SetKeepPlayingAverageBet(string averageBet)
        {
            // The text is shown exactly as passed, so the caller must format the bet amount.
            _txt_currentAmount.TextRenderer.Text = averageBet;
        }

        public void SetUnlockNowAverageBet(string averageBet)
        {
            _txt_newContentAmount.TextRenderer.Text = averageBet;
        }
        
        /// <summary>
        /// Returns no task, so callers cannot wait for the dialog's show transition as they can
        /// with ShowQuestion.
        /// </summary>
        public void ShowUnlockNowConfirmationDialog()
        {
            Confirmation_dialog_Show();
        }
        
        public void HideUnlockNowConfirmationDialog()
        {
            Confirmation_dialog_Hide();
        }
        
    /// <summary>
    /// Each of these wrappers passes one event name, as is, to one node's state machine and returns
    /// immediately.
    /// </summary>
    public void PopupNewContant_Default()
    {
          _popupNewContant.PostStateMachineEvent("default");
    }
    public void PopupNewContant_Show()
    {
          _popupNewContant.PostStateMachineEvent("show");
    }
    public void PopupNewContant_Static()
    {
          _popupNewContant.PostStateMachineEvent("static");
    }
    public void PopupNewContant_Hide()
    {
          _popupNewContant.PostStateMachineEvent("hide");
    }
    public void Btn_keepPlaying_Up()
    {
        _btn_keepPlaying.PostStateMachineEvent("up");
    }
    public void Shimmer_EmptyShimmer()
    {
          _shimmer.PostStateMachineEvent("emptyShimmer");
    }
    public void Shimmer_ShowShimmer()
    {
          _shimmer.PostStateMachineEvent("showShimmer");
    }
    public void Btn_unlockNow_Up()
    {
        _btn_unlockNow.PostStateMachineEvent("up");
    }
    public void ShimmerRight_EmptyShimmer()
    {
          _shimmerRight.PostStateMachineEvent("emptyShimmer");
    }
    public void ShimmerRight_ShowShimmer()
    {
          _shimmerRight.PostStateMachineEvent("showShimmer");
    }
    public void Confirmation_dialog_Default()
    {
          _confirmation_dialog.PostStateMachineEvent("default");
    }
    public void Confirmation_dialog_Show()
    {
          _confirmation_dialog.PostStateMachineEvent("show");
    }
    public void Confirmation_dialog_Hide()
    {
          _confirmation_dialog.PostStateMachineEvent("hide");
    }
    public void Btn_exit_Up()
    {
        _btn_exit.PostStateMachineEvent("up");
    }
    public void Btn_yes_Up()
    {
        _btn_yes.PostStateMachineEvent("up");
    }
    public void Btn_no_Up()
    {
        _btn_no.PostStateMachineEvent("up");
    }
    public void Sound_Default()
    {
          _sound.PostStateMachineEvent("default");
    }
    public void Sound_Play()
    {
          _sound.PostStateMachineEvent("play");
    }
    /// <summary>
    /// Each lookup searches under a node found earlier, so the order follows the scene tree: a
    /// parent field must be assigned before its children are looked up from it.
    /// </summary>
    protected override void InitializeComponents()
    {
        _popupNewContant = _sceneObject.FindById<ControlNode>("popupNewContant");
        _txt_currentAmount = _popupNewContant.FindById<BitmapTextNode>("txt_currentAmount");
        _txt_0 = _popupNewContant.FindById<MultilineBitmapTextNode>("txt_0");
        _txt_newContentAmount = _popupNewContant.FindById<BitmapTextNode>("txt_newContentAmount");
        _txt_3 = _popupNewContant.FindById<MultilineBitmapTextNode>("txt_3");
        _btn_keepPlaying = _popupNewContant.FindById<Widgets.ButtonNode>("btn_keepPlaying");
        _btn_unlockNow = _popupNewContant.FindById<Widgets.ButtonNode>("btn_unlockNow");
        _confirmation_dialog = _popupNewContant.FindById<ControlNode>("confirmation_dialog");
        _sound = _popupNewContant.FindById<ControlNode>("sound");
        _popupNewContanttxt_1 = _popupNewContant.FindAllById<MultilineBitmapTextNode>("txt_1");
        // The shimmer nodes and button labels are searched inside their buttons, not under the
        // popup root.
        _shimmer = _btn_keepPlaying.FindById<ControlNode>("shimmer");
        _txt_2 = _btn_keepPlaying.FindById<BitmapTextNode>("txt_2");
        _shimmerRight = _btn_unlockNow.FindById<ControlNode>("shimmerRight");
        _txt_4 = _btn_unlockNow.FindById<BitmapTextNode>("txt_4");
        _btn_exit = _confirmation_dialog.FindById<Widgets.ButtonNode>("btn_exit");
        _txt_6 = _confirmation_dialog.FindById<MultilineBitmapTextNode>("txt_6");
        _txt_5 = _confirmation_dialog.FindById<MultilineBitmapTextNode>("txt_5");
        _btn_yes = _confirmation_dialog.FindById<Widgets.ButtonNode>("btn_yes");
        _btn_no = _confirmation_dialog.FindById<Widgets.ButtonNode>("btn_no");
        _txt_8 = _btn_yes.FindById<BitmapTextNode>("txt_8");
        _txt_7 = _btn_no.FindById<BitmapTextNode>("txt_7");
        base.InitializeComponents();
    }
    }
}
