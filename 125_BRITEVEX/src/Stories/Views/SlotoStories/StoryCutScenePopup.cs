/*
 * Drives a story cutscene popup whose animations are run by state machines on scene nodes.
 * InitializeComponents looks up the node fields by id, parents before children, and the
 * constructor body already relies on _touchScene being set. The constructor starts the show
 * animation and wires taps and the spacebar to SceneClicked, which the owner listens to in order
 * to advance dialogue. Each dialogue line goes through SetLineLeft or SetLineRight, which swaps
 * the content of one side's slots and then shows that side's speech bubble. The Task-returning
 * methods post an event, or wait for one, so a caller can await each transition in turn. Dispose
 * clears both sides and detaches every handler the constructor attached.
 */
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Presenters.SlotoStories;
using BRITEVEX.Stories.Presenters.SlotoStories.View;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Stories.Views.SlotoStories
{
    /// <summary>
    /// SceneResource names the Stories_0 path, while the pattern puts a {0} placeholder in the
    /// story folder name of the same path.
    /// </summary>
    [SceneResource("SlotoStories/Stories_0/CutScene/sceneStoriesCutScene@.object", ScreenConstructor.ViaSceneFlow, SceneVersion.V3)]
    [SceneResourcePathPattern("SlotoStories/Stories_{0}/CutScene/sceneStoriesCutScene@.object")]
    public class StoryCutScenePopup : UIControlV3, IStoriesCutSceneView
    {
        /// <summary>
        /// Latch for the spacebar. KeyDown raises SceneClicked only while the flag is clear, and
        /// only KeyUp clears it. A held key that keeps reporting KeyDown therefore gives one click,
        /// not a stream of them.
        /// </summary>
        private bool _spaceKeyPressed;

        #region nodes


        #region sceneGraph

        /// <summary>
        /// Every node field below is assigned in InitializeComponents by id from the loaded scene
        /// graph.
        /// </summary>
        public ControlNode _cutScene;

        public WidgetNode _touchScene;

        public ControlNode _charactersScene;

        public ButtonNode _skipBtn;

        public ControlNode _bgContainer;

        public ContainerNode _placeCharacter1;

        public ControlNode _bubbleSpeech1;

        public ControlNode _flippingCharacters;

        public ControlNode _bubbleSpeech2;

        public ContainerNode _bgPlace1;

        public ContainerNode _bgPlace2;

        public MultilineBitmapTextNode _txtSpeech1;

        public ContainerNode _nameBannerPlace1;

        public ContainerNode _placeCharacter2;

        public MultilineBitmapTextNode _txtSpeech2;

        public ContainerNode _nameBannerPlace2;

        #endregion

        #endregion

        /// <summary>
        /// Both events start with an empty delegate, so they can be invoked directly without a null
        /// check when nothing has subscribed.
        /// </summary>
        public event Action SceneClicked = () => { };
        public event Action Disposing = () => { };

        /// <summary>
        /// The keyboard handlers hang on the global Game.Platform.Keyboard, so they outlive this
        /// popup unless Dispose removes them. The cutscene's show transition is posted as soon as
        /// the node references are ready.
        /// </summary>
        public StoryCutScenePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _touchScene.TouchEvent += HandleTouch;

            Game.Platform.Keyboard.KeyDown += OnKeyboardKeyDown; ;
            Game.Platform.Keyboard.KeyUp += OnKeyboardKeyUp; ;

            CutScene_ShowCutScene();
        }

        #region Handlers

        private void OnKeyboardKeyUp(KeyEvent keyEvent)
        {
            if (keyEvent.KeyCode == Keys.Spacebar && _spaceKeyPressed)
            {
                _spaceKeyPressed = false;
            }
        }

        private void OnKeyboardKeyDown(KeyEvent keyEvent)
        {
            if (keyEvent.KeyCode == Keys.Spacebar && !_spaceKeyPressed)
            {
                _spaceKeyPressed = true;
                SceneClicked();
            }
        }

        #endregion

        /// <summary>
        /// Only the release counts as a click. A tap therefore raises SceneClicked once, not once
        /// for the press and again for the release.
        /// </summary>
        private void HandleTouch(WidgetNode node, AbstractTouchEvent e)
        {
            if (e is UpEvent)
            {
                SceneClicked();
            }
        }

        /// <summary>
        /// The popup node itself serves as the view's content for the IStoriesCutSceneView
        /// contract.
        /// </summary>
        public AbstractNode Content => this;

        /// <summary>
        /// The text is set first and the left slots are cleared before the new nodes are added, so
        /// nothing from the previous line remains. A null argument leaves its slot empty instead of
        /// keeping the old node. The bubble's show transition is posted last, once its text and
        /// name banner are in place.
        /// </summary>
        public void SetLineLeft(string text, AbstractNode background, AbstractNode character, AbstractNode characterName)
        {
            _txtSpeech1.TextRenderer.Text = text;

            ClearLeft();

            if (background != null)
            {
                _bgPlace1.AddChild(background);
            }

            if (character != null)
            {
                _placeCharacter1.AddChild(character);
            }

            if (characterName != null)
            {
                _nameBannerPlace1.AddChild(characterName);
            }

            BubbleSpeech1_ShowBubble();
        }

        /// <summary>
        /// The flip state is posted before the content changes. _placeCharacter2 sits inside
        /// _flippingCharacters, so the flip affects the right-hand character and not the left one.
        /// Apart from that, the steps follow SetLineLeft.
        /// </summary>
        public void SetLineRight(string text, AbstractNode background, AbstractNode character, AbstractNode characterName, bool flip)
        {
            if (flip)
            {
                FlippingCharacters_Fliped();
            }
            else
            {
                FlippingCharacters_NoFliped();
            }

            _txtSpeech2.TextRenderer.Text = text;

            ClearRight();

            if (background != null)
            {
                _bgPlace2.AddChild(background);
            }

            if (character != null)
            {
                _placeCharacter2.AddChild(character);
            }

            if (characterName != null)
            {
                _nameBannerPlace2.AddChild(characterName);
            }

            BubbleSpeech2_ShowBubble();
        }

        /// <summary>
        /// Side 1 is the left and side 2 is the right, so switching to the left posts the 2-to-1
        /// change. The returned task comes from PostStateMachineEventAsync and takes the caller's
        /// token.
        /// </summary>
        public Task SwitchCharacterToLeft(CancellationToken token)
        {
            return _charactersScene.PostStateMachineEventAsync("changeCharacter2to1", token);
        }

        public Task SwitchCharacterToRight(CancellationToken token)
        {
            return _charactersScene.PostStateMachineEventAsync("changeCharacter1to2", token);
        }

        public Task AnimateBgToLeft(CancellationToken token)
        {
            return _bgContainer.PostStateMachineEventAsync("changeBg2to1", token);
        }

        public Task AnimateBgToRight(CancellationToken token)
        {
            return _bgContainer.PostStateMachineEventAsync("changeBg1to2", token);
        }

        /// <summary>
        /// Jumps straight to the static background-1 state, with no animated change as in
        /// AnimateBgToLeft.
        /// </summary>
        public void ChangeBgToLeft()
        {
            BgContainer_StaticBg1();
        }

        public void ChangeBgToRight()
        {
            BgContainer_StaticBg2();
        }


        /// <summary>
        /// BubbleSpeech1_HideBubble is passed as the action that starts hiding. The returned task
        /// is tied to the BubbleHidden event on the bubble node, not to the posted event.
        /// </summary>
        public Task HideLeftBubble(CancellationToken token)
        {
            return _bubbleSpeech1.WaitForEvent("BubbleHidden", token, BubbleSpeech1_HideBubble);
        }

        public Task HideRightBubble(CancellationToken token)
        {
            return _bubbleSpeech2.WaitForEvent("BubbleHidden", token, BubbleSpeech2_HideBubble);
        }

        /// <summary>
        /// Awaitable form of CutScene_HideCutScene, posting the same hideCutScene event with the
        /// caller's token.
        /// </summary>
        public Task Hide(CancellationToken token)
        {
            return _cutScene.PostStateMachineEventAsync("hideCutScene", token);
        }

        /// <summary>
        /// Background nodes are removed with ComponentRemoveMode.Dispose. Character and name banner
        /// nodes are removed with the default mode. The three slots are cleared in separate calls,
        /// so the modes stay distinct.
        /// </summary>
        private void ClearLeft()
        {
            _bgPlace1.RemoveAllChildren(ComponentRemoveMode.Dispose);
            _nameBannerPlace1.RemoveAllChildren();
            _placeCharacter1.RemoveAllChildren();
        }

        private void ClearRight()
        {
            _bgPlace2.RemoveAllChildren(ComponentRemoveMode.Dispose);
            _nameBannerPlace2.RemoveAllChildren();
            _placeCharacter2.RemoveAllChildren();
        }

        #region Dispose

        /// <summary>
        /// The base class is disposed first. When disposing is false, nothing else runs, and no
        /// cleanup below touches other objects. Subscribers to Disposing are notified before the
        /// slots are cleared and before the touch and keyboard handlers are detached.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (!disposing) return;

            Disposing();

            ClearLeft();
            ClearRight();

            _touchScene.TouchEvent -= HandleTouch;
            Game.Platform.Keyboard.KeyDown -= OnKeyboardKeyDown;
            Game.Platform.Keyboard.KeyUp -= OnKeyboardKeyUp;
        }

        #endregion

        #region Api

        #region CutScene

        /// <summary>
        /// Each method in this region posts one fixed event name to one node's state machine and
        /// returns without waiting.
        /// </summary>
        public void CutScene_EmptyCutScene()
        {
            _cutScene.PostStateMachineEvent("emptyCutScene");
        }

        public void CutScene_ShowCutScene()
        {
            _cutScene.PostStateMachineEvent("showCutScene");
        }

        public void CutScene_StaticCutScene()
        {
            _cutScene.PostStateMachineEvent("staticCutScene");
        }

        public void CutScene_HideCutScene()
        {
            _cutScene.PostStateMachineEvent("hideCutScene");
        }



        #endregion


        #region CharactersScene

        /// <summary>
        /// Character 1 and character 2 are the left and right sides used by SetLineLeft and
        /// SetLineRight.
        /// </summary>
        public void CharactersScene_ShowCharacter1()
        {
            _charactersScene.PostStateMachineEvent("showCharacter1");
        }

        public void CharactersScene_ShowCharacter2()
        {
            _charactersScene.PostStateMachineEvent("showCharacter2");
        }

        public void CharactersScene_StaticCharacter1()
        {
            _charactersScene.PostStateMachineEvent("staticCharacter1");
        }

        public void CharactersScene_StaticCharacter2()
        {
            _charactersScene.PostStateMachineEvent("staticCharacter2");
        }

        /// <summary>
        /// Non-awaitable counterpart of SwitchCharacterToRight.
        /// </summary>
        public void CharactersScene_ChangeCharacter1to2()
        {
            _charactersScene.PostStateMachineEvent("changeCharacter1to2");
        }

        public void CharactersScene_ChangeCharacter2to1()
        {
            _charactersScene.PostStateMachineEvent("changeCharacter2to1");
        }



        #endregion


        #region BgContainer

        /// <summary>
        /// Bg1 and Bg2 are the states that show _bgPlace1 and _bgPlace2, the left and right
        /// background slots.
        /// </summary>
        public void BgContainer_ShowBg1()
        {
            _bgContainer.PostStateMachineEvent("showBg1");
        }

        public void BgContainer_ShowBg2()
        {
            _bgContainer.PostStateMachineEvent("showBg2");
        }

        public void BgContainer_StaticBg1()
        {
            _bgContainer.PostStateMachineEvent("staticBg1");
        }

        public void BgContainer_StaticBg2()
        {
            _bgContainer.PostStateMachineEvent("staticBg2");
        }

        public void BgContainer_ChangeBg1to2()
        {
            _bgContainer.PostStateMachineEvent("changeBg1to2");
        }

        public void BgContainer_ChangeBg2to1()
        {
            _bgContainer.PostStateMachineEvent("changeBg2to1");
        }



        #endregion


        #region BubbleSpeech1

        /// <summary>
        /// SetLineLeft calls this after filling the left bubble.
        /// </summary>
        public void BubbleSpeech1_ShowBubble()
        {
            _bubbleSpeech1.PostStateMachineEvent("showBubble");
        }

        public void BubbleSpeech1_StaticBubble()
        {
            _bubbleSpeech1.PostStateMachineEvent("staticBubble");
        }

        /// <summary>
        /// HideLeftBubble posts this through WaitForEvent, which lets the caller await the
        /// BubbleHidden event.
        /// </summary>
        public void BubbleSpeech1_HideBubble()
        {
            _bubbleSpeech1.PostStateMachineEvent("hideBubble");
        }

        public void BubbleSpeech1_EmptyBubble()
        {
            _bubbleSpeech1.PostStateMachineEvent("emptyBubble");
        }



        #endregion


        #region FlippingCharacters

        /// <summary>
        /// SetLineRight posts one of these two events on every call, so the flip state always
        /// matches the latest right-hand line.
        /// </summary>
        public void FlippingCharacters_Fliped()
        {
            _flippingCharacters.PostStateMachineEvent("fliped");
        }

        public void FlippingCharacters_NoFliped()
        {
            _flippingCharacters.PostStateMachineEvent("noFliped");
        }



        #endregion


        #region BubbleSpeech2

        /// <summary>
        /// SetLineRight calls this after filling the right bubble.
        /// </summary>
        public void BubbleSpeech2_ShowBubble()
        {
            _bubbleSpeech2.PostStateMachineEvent("showBubble");
        }

        public void BubbleSpeech2_StaticBubble()
        {
            _bubbleSpeech2.PostStateMachineEvent("staticBubble");
        }

        public void BubbleSpeech2_HideBubble()
        {
            _bubbleSpeech2.PostStateMachineEvent("hideBubble");
        }

        public void BubbleSpeech2_EmptyBubble()
        {
            _bubbleSpeech2.PostStateMachineEvent("emptyBubble");
        }



        #endregion


        #region SkipBtn

        /// <summary>
        /// These post the "up" and "dis" states to the skip button's own state machine.
        /// </summary>
        public void SkipBtn_Up()
        {
            _skipBtn.PostStateMachineEvent("up");
        }

        public void SkipBtn_Dis()
        {
            _skipBtn.PostStateMachineEvent("dis");
        }



        #endregion


        #endregion

        /// <summary>
        /// The lookups follow the scene nesting, and each search starts at the parent field
        /// assigned just before it. An id therefore only has to be found under that parent, and the
        /// order of these lines matters. _placeCharacter2 is looked up under _flippingCharacters,
        /// whereas _placeCharacter1 is looked up under _charactersScene. The base initialization
        /// runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _cutScene = _sceneObject.FindById<ControlNode>("cutScene");

            _touchScene = _cutScene.FindById<WidgetNode>("touchScene");
            _charactersScene = _cutScene.FindById<ControlNode>("charactersScene");
            _skipBtn = _cutScene.FindById<ButtonNode>("SkipBtn");

            _bgContainer = _charactersScene.FindById<ControlNode>("bgContainer");
            _placeCharacter1 = _charactersScene.FindById<ContainerNode>("placeCharacter1");
            _bubbleSpeech1 = _charactersScene.FindById<ControlNode>("bubbleSpeech1");
            _flippingCharacters = _charactersScene.FindById<ControlNode>("flippingCharacters");
            _bubbleSpeech2 = _charactersScene.FindById<ControlNode>("bubbleSpeech2");

            _bgPlace1 = _bgContainer.FindById<ContainerNode>("bgPlace1");
            _bgPlace2 = _bgContainer.FindById<ContainerNode>("bgPlace2");

            _txtSpeech1 = _bubbleSpeech1.FindById<MultilineBitmapTextNode>("txtSpeech1");
            _nameBannerPlace1 = _bubbleSpeech1.FindById<ContainerNode>("nameBannerPlace1");

            _placeCharacter2 = _flippingCharacters.FindById<ContainerNode>("placeCharacter2");
            _txtSpeech2 = _bubbleSpeech2.FindById<MultilineBitmapTextNode>("txtSpeech2");
            _nameBannerPlace2 = _bubbleSpeech2.FindById<ContainerNode>("nameBannerPlace2");

            base.InitializeComponents();
        }
    }
}
