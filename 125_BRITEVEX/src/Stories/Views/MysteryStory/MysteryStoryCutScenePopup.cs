/*
 * Runs a cut-scene popup with five character slots, two background places and a skip button, all
 * looked up in InitializeComponents. Each slot has a place for the character node and a speech
 * bubble holding the text and a name-banner place. The async methods take a speaker id, find the
 * matching character_{id} slot, fill or clear its placeholders, and await state-machine events so
 * each show or hide animation finishes before the next step. Backgrounds alternate between the two
 * places: the new one goes into the unused place, the transition plays, then the old place is
 * disposed. A touch-up on the touch area or a Space press raises SceneClicked, and the skip button
 * raises SkipButtonClicked; the constructor subscribes these handlers and Dispose removes them and
 * raises Disposing.
 */
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Device;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Presenters.MysteryStories.Views;

namespace BRITEVEX.Stories.Views.MysteryStory
{
    /// <summary>
    /// The path pattern takes one value in {0}, so 3 would give
    /// "SlotoStories/Stories_3/CutScene/sceneStoriesCutScene@.object"; the fixed resource path is
    /// the Stories_1 case.
    /// </summary>
    [SceneResource("SlotoStories/Stories_1/CutScene/sceneStoriesCutScene@.object", ScreenConstructor.Hidden)]
    [SceneResourcePathPattern("SlotoStories/Stories_{0}/CutScene/sceneStoriesCutScene@.object")]
    public class MysteryStoryCutScenePopup : UIControlV3, IMysteryStoriesCutSceneView
    {
        /// <summary>
        /// Set on the first Space KeyDown and cleared on Space KeyUp, so repeated KeyDown events
        /// before a release raise SceneClicked only once per press.
        /// </summary>
        private bool _spaceKeyPressed;

        #region Fields members

        /// <summary>
        /// All the public node fields below are assigned only in InitializeComponents. The async
        /// character methods do not use the per-slot fields; they look the slot nodes up again by
        /// id on each call.
        /// </summary>
        public ControlNode _cutScene;
        public WidgetNode _touchScene;
        public ControlNode _bgContainer;
        public ControlNode _character_5;
        public ControlNode _character_4;
        public ControlNode _character_3;
        public ControlNode _character_2;
        public ControlNode _character_1;
        public ButtonNode _skipBtn;
        public ContainerNode _bgPlace1;
        public ContainerNode _bgPlace2;
        public ControlNode _character_5bubbleSpeech;
        public ControlNode _character_4bubbleSpeech;
        public ControlNode _character_3bubbleSpeech;
        public ControlNode _character_2bubbleSpeech;
        public ControlNode _character_1bubbleSpeech;
        public ContainerNode _character_5placeCharacter;
        public ContainerNode _character_4placeCharacter;
        public ContainerNode _character_3placeCharacter;
        public ContainerNode _character_2placeCharacter;
        public ContainerNode _character_1placeCharacter;
        public MultilineBitmapTextNode _character_5bubbleSpeechtxtSpeech;
        public MultilineBitmapTextNode _character_4bubbleSpeechtxtSpeech;
        public MultilineBitmapTextNode _character_3bubbleSpeechtxtSpeech;
        public MultilineBitmapTextNode _character_2bubbleSpeechtxtSpeech;
        public MultilineBitmapTextNode _character_1bubbleSpeechtxtSpeech;
        public ContainerNode _character_5bubbleSpeechnameBannerPlace;
        public ContainerNode _character_4bubbleSpeechnameBannerPlace;
        public ContainerNode _character_3bubbleSpeechnameBannerPlace;
        public ContainerNode _character_2bubbleSpeechnameBannerPlace;
        public ContainerNode _character_1bubbleSpeechnameBannerPlace;

        #endregion

        /// <summary>
        /// Formatted with the speaker id, so speakerId "2" gives "character_2", the same id
        /// InitializeComponents uses for _character_2; an id with no matching slot leaves no node
        /// to work on.
        /// </summary>
        private const string SpeakerIdPattern = "character_{0}";
        private const string CharacterPlaceId = "placeCharacter";
        private const string BubbleSpeechId = "bubbleSpeech";
        private const string SpeechTxtId = "txtSpeech";
        private const string BannerPlaceId = "nameBannerPlace";
        /// <summary>
        /// These strings are state-machine event names posted to the scene nodes, and they must
        /// match the events defined in the scene resource.
        /// </summary>
        private const string ShowState = "show";
        private const string HideState = "hide";
        private const string DefaultState = "default";
        private const string ShowBubbleState = "showBubble";
        private const string HideBubbleState = "hideBubble";
        private const string StaticBubbleState = "staticBubble";
        private const string Change1BgState = "changeBg1to2";
        private const string Change2BgState = "changeBg2to1";

        /// <summary>
        /// Each event starts with an empty handler, so it can be invoked without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event System.Action SceneClicked = () => { };

        public event System.Action SkipButtonClicked = () => { };

        public event System.Action Disposing = () => { };

        /// <summary>
        /// The body uses _touchScene and _skipBtn, which only InitializeComponents assigns, so that
        /// method must have run before this body; the popup then starts its show animation at once.
        /// </summary>
        public MysteryStoryCutScenePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _touchScene.TouchEvent += HandleTouch;
            _skipBtn.Clicked += HandleSkipClick;

            // The keyboard is platform-wide, so these subscriptions outlive the popup unless
            // Dispose removes them.
            Game.Platform.Keyboard.KeyDown += OnKeyboardKeyDown;
            Game.Platform.Keyboard.KeyUp += OnKeyboardKeyUp;

            CutScene_ShowCutScene();
        }

        /// <summary>
        /// Returns the popup itself as the node a caller attaches to the scene.
        /// </summary>
        public AbstractNode Content => this;

        /// <summary>
        /// Fills an empty slot: adds the character node and name banner, sets the bubble text, then
        /// awaits the slot's show animation followed by the bubble's. The caller owns making sure
        /// the slot is empty, since nothing here clears it first.
        /// </summary>
        public async Task SetCharacter(string text, string speakerId, AbstractNode character, AbstractNode characterName)
        {
            var speaker = _sceneObject.BfSearch<ControlNode>(string.Format(SpeakerIdPattern, speakerId));
            var characterPlace = speaker.BfSearch<ContainerNode>(CharacterPlaceId);
            var bubbleSpeech = speaker.BfSearch<ControlNode>(BubbleSpeechId);
            var txt = bubbleSpeech.BfSearch<MultilineBitmapTextNode>(SpeechTxtId);
            var characterBanner = bubbleSpeech.BfSearch<ContainerNode>(BannerPlaceId);

            characterPlace.AddChild(character);
            txt.TextRenderer.Text = text;
            characterBanner.AddChild(characterName);

            await ShowCharacterAction(speaker, bubbleSpeech);
        }

        /// <summary>
        /// Changes only the bubble text of a speaker already on screen; the character and name
        /// arguments are unused and the slot's nodes stay as they are.
        /// </summary>
        public async Task UpdateCharacter(string text, string speakerId, AbstractNode character, AbstractNode characterName)
        {
            var speaker = _sceneObject.BfSearch<ControlNode>(string.Format(SpeakerIdPattern, speakerId));
            var bubbleSpeech = speaker.BfSearch<ControlNode>(BubbleSpeechId);
            var txt = bubbleSpeech.BfSearch<MultilineBitmapTextNode>(SpeechTxtId);

            txt.TextRenderer.Text = text;
            // Replays the bubble's show animation for the new text, then posts staticBubble
            // without awaiting to hold the bubble in place.
            await bubbleSpeech.PostStateMachineEventAsync(ShowBubbleState);
            bubbleSpeech.PostStateMachineEvent(StaticBubbleState);
        }

        /// <summary>
        /// Awaits the slot's hide animation before emptying it, so the character stays visible
        /// until the hide has finished.
        /// </summary>
        public async Task RemoveCharacter(string speakerId)
        {
            var speaker = _sceneObject.BfSearch<ControlNode>(string.Format(SpeakerIdPattern, speakerId));
            var characterPlace = speaker.BfSearch<ContainerNode>(CharacterPlaceId);
            // The banner place is searched from the speaker node rather than from its bubble, as
            // SetCharacter does.
            var characterBanner = speaker.BfSearch<ContainerNode>(BannerPlaceId);

            await HideCharacterAction(speaker);
            CleanPlaceHolders(characterPlace, characterBanner);
        }

        /// <summary>
        /// Replaces whoever occupies a slot: hide and clear the old content, then add the new
        /// content and show it, all awaited in that order.
        /// </summary>
        public async Task ChangeCharacter(string text, string speakerId, AbstractNode character, AbstractNode characterName)
        {
            var speaker = _sceneObject.BfSearch<ControlNode>(string.Format(SpeakerIdPattern, speakerId));
            var characterPlace = speaker.BfSearch<ContainerNode>(CharacterPlaceId);
            var bubbleSpeech = speaker.BfSearch<ControlNode>(BubbleSpeechId);
            var txt = bubbleSpeech.BfSearch<MultilineBitmapTextNode>(SpeechTxtId);
            var characterBanner = bubbleSpeech.BfSearch<ContainerNode>(BannerPlaceId);

            await HideCharacterAction(speaker);
            CleanPlaceHolders(characterPlace, characterBanner);

            characterPlace.AddChild(character);
            txt.TextRenderer.Text = text;
            characterBanner.AddChild(characterName);

            await ShowCharacterAction(speaker, bubbleSpeech);
        }

        /// <summary>
        /// Puts the new background into _bgPlace1, awaits the changeBg2to1 transition, then
        /// disposes what _bgPlace2 held. For example, with the current background in place 2, this
        /// call ends with only the new one in place 1, ready for ChangeBgToRight to use place 2
        /// next.
        /// </summary>
        public async Task ChangeBgToLeft(AbstractNode background, System.Threading.CancellationToken token)
        {
            _bgPlace1.AddChild(background);
            await _bgContainer.PostStateMachineEventAsync(Change2BgState, token);
            // Runs only after the awaited transition, so if that await ends with an exception the
            // old background stays in _bgPlace2.
            _bgPlace2.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }

        /// <summary>
        /// Mirror of ChangeBgToLeft: the new background goes into _bgPlace2, changeBg1to2 plays,
        /// and _bgPlace1 is disposed afterwards.
        /// </summary>
        public async Task ChangeBgToRight(AbstractNode background, System.Threading.CancellationToken token)
        {
            _bgPlace2.AddChild(background);
            await _bgContainer.PostStateMachineEventAsync(Change1BgState, token);
            _bgPlace1.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }

        /// <summary>
        /// Shows a background in place 1 without a transition and without clearing either place;
        /// fits an initial setup before any ChangeBg call.
        /// </summary>
        public void SetBgToLeft(AbstractNode background)
        {
            _bgPlace1.AddChild(background);
            BgContainer_ShowBg1();
        }

        public void SetBgToRight(AbstractNode background)
        {
            _bgPlace2.AddChild(background);
            BgContainer_ShowBg2();
        }

        /// <summary>
        /// An inactive button is shown in its "dis" state with input blocked, an active one in "up"
        /// with input allowed; either way it becomes visible.
        /// </summary>
        public void ShowSkipButton(bool isActive)
        {
            _skipBtn.PostStateMachineEvent(isActive ? "up" : "dis");
            _skipBtn.BlockEvents = !isActive;
            _skipBtn.Hidden = false;
        }

        /// <summary>
        /// Does nothing when the platform has no vibration device.
        /// </summary>
        public void Vibrate(VibrateType type)
        {
            Game.Platform.VibrationDevice?.Vibrate(type);
        }

        /// <summary>
        /// Only string.Empty means there is no previous speaker; any other value, null included,
        /// goes into the id lookup.
        /// </summary>
        public async Task HidePreviousSpeechBubble(string activeCharacter)
        {
            if (activeCharacter != string.Empty)
            {
                var characterSpeaker = _sceneObject.BfSearch<ControlNode>(string.Format(SpeakerIdPattern, activeCharacter));
                var characterBubble = characterSpeaker.BfSearch<ControlNode>(BubbleSpeechId);
                // Awaits the hide animation, then resets the bubble to its default state.
                await characterBubble.PostStateMachineEventAsync(HideBubbleState);
                characterBubble.PostStateMachineEvent(DefaultState);
            }
        }

        /// <summary>
        /// Moves a speaker to a different slot: hides and clears the previous slot first, then
        /// fills the new one. When isCharacterActive is true, ChangeCharacter also hides and clears
        /// the new slot before showing; otherwise SetCharacter fills it directly.
        /// </summary>
        public async Task ChangeCharacterSpeakerId(string text, string speakerId, string previousSpeakerId, AbstractNode character, AbstractNode characterName, bool isCharacterActive)
        {
            var lastSpeaker = _sceneObject.BfSearch<ControlNode>(string.Format(SpeakerIdPattern, previousSpeakerId));
            var lastCharacterPlace = lastSpeaker.BfSearch<ContainerNode>(CharacterPlaceId);
            var lastCharacterBanner = lastSpeaker.BfSearch<ContainerNode>(BannerPlaceId);

            await HideCharacterAction(lastSpeaker);
            CleanPlaceHolders(lastCharacterPlace, lastCharacterBanner);

            if (isCharacterActive)
            {
                await ChangeCharacter(text, speakerId, character, characterName);
            }
            else
            {
                await SetCharacter(text, speakerId, character, characterName);
            }
        }

        /// <summary>
        /// Raises Disposing and removes every handler the constructor added, after the base class
        /// has disposed; the keyboard handlers matter most, since the platform keyboard would
        /// otherwise keep this popup referenced.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Disposing();
                _touchScene.TouchEvent -= HandleTouch;
                _skipBtn.Clicked -= HandleSkipClick;

                Game.Platform.Keyboard.KeyDown -= OnKeyboardKeyDown;
                Game.Platform.Keyboard.KeyUp -= OnKeyboardKeyUp;
            }
        }

        /// <summary>
        /// Empties both placeholders of a slot so the next SetCharacter or ChangeCharacter adds
        /// into empty places. It uses RemoveAllChildren without the Dispose mode that the
        /// background methods pass.
        /// </summary>
        private static void CleanPlaceHolders(ContainerNode character, ContainerNode characterBanner)
        {
            character.RemoveAllChildren();
            characterBanner.RemoveAllChildren();
        }

        /// <summary>
        /// Resets the speaker to its default state once the hide animation has finished, so a later
        /// show starts from that state.
        /// </summary>
        private static async Task HideCharacterAction(ControlNode speaker)
        {
            await speaker.PostStateMachineEventAsync(HideState);
            speaker.PostStateMachineEvent(DefaultState);
        }

        /// <summary>
        /// The bubble appears only after the character's show animation completes; staticBubble is
        /// posted without waiting to hold the bubble on screen.
        /// </summary>
        private static async Task ShowCharacterAction(ControlNode speaker, ControlNode bubbleSpeech)
        {
            await speaker.PostStateMachineEventAsync(ShowState);
            await bubbleSpeech.PostStateMachineEventAsync(ShowBubbleState);
            bubbleSpeech.PostStateMachineEvent(StaticBubbleState);
        }

        /// <summary>
        /// Releasing Space re-arms the key so the next press raises SceneClicked again.
        /// </summary>
        private void OnKeyboardKeyUp(KeyEvent keyEvent)
        {
            if (keyEvent.KeyCode == Monosyne.Input.Keys.Space && _spaceKeyPressed)
            {
                _spaceKeyPressed = false;
            }
        }

        /// <summary>
        /// Only the first Space KeyDown of a press counts; further KeyDown events before KeyUp are
        /// ignored.
        /// </summary>
        private void OnKeyboardKeyDown(KeyEvent keyEvent)
        {
            if (keyEvent.KeyCode == Monosyne.Input.Keys.Space && !_spaceKeyPressed)
            {
                _spaceKeyPressed = true;
                SceneClicked();
            }
        }

        /// <summary>
        /// Only the release of a touch counts, so one tap raises SceneClicked once instead of on
        /// both press and release.
        /// </summary>
        private void HandleTouch(WidgetNode node, AbstractTouchEvent e)
        {
            if (e is UpEvent)
            {
                SceneClicked();
            }
        }

        private void HandleSkipClick()
        {
            SkipButtonClicked();
        }

        #region Methods
        
        /// <summary>
        /// The wrappers in this region each post one named event to one node without awaiting it,
        /// so callers cannot tell when the animation ends.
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

        public void BgContainer_ShowBg1()
        {
            _bgContainer.PostStateMachineEvent("showBg1");
        }

        public void BgContainer_ShowBg2()
        {
            _bgContainer.PostStateMachineEvent("showBg2");
        }

        /// <summary>
        /// Unlike ChangeBgToRight, this only plays the transition; it neither adds a background nor
        /// clears _bgPlace1.
        /// </summary>
        public void BgContainer_ChangeBg1to2()
        {
            _bgContainer.PostStateMachineEvent(Change1BgState);
        }

        public void BgContainer_ChangeBg2to1()
        {
            _bgContainer.PostStateMachineEvent(Change2BgState);
        }

        public void BgContainer_ZoomIn()
        {
            _bgContainer.PostStateMachineEvent("zoom_in");
        }

        public void BgContainer_ZoomOut()
        {
            _bgContainer.PostStateMachineEvent("zoom_out");
        }

        /// <summary>
        /// The Character_N wrappers act on the nodes held in the fields, not on nodes found through
        /// SpeakerIdPattern, so they change a slot's state without touching its content.
        /// </summary>
        public void Character_5_Default()
        {
            _character_5.PostStateMachineEvent(DefaultState);
        }

        public void Character_5_Show()
        {
            _character_5.PostStateMachineEvent(ShowState);
        }

        public void Character_5_Hide()
        {
            _character_5.PostStateMachineEvent(HideState);
        }

        public void Character_5_ZoomIn()
        {
            _character_5.PostStateMachineEvent("zoom_in");
        }

        public void Character_5_ZoomOut()
        {
            _character_5.PostStateMachineEvent("zoom_out");
        }

        /// <summary>
        /// Posting default here resets the bubble in the same way HidePreviousSpeechBubble does
        /// after its hide animation.
        /// </summary>
        public void Character_5bubbleSpeech_Default()
        {
            _character_5bubbleSpeech.PostStateMachineEvent(DefaultState);
        }

        public void Character_5bubbleSpeech_ShowBubble()
        {
            _character_5bubbleSpeech.PostStateMachineEvent(ShowBubbleState);
        }

        public void Character_5bubbleSpeech_StaticBubble()
        {
            _character_5bubbleSpeech.PostStateMachineEvent(StaticBubbleState);
        }

        public void Character_5bubbleSpeech_HideBubble()
        {
            _character_5bubbleSpeech.PostStateMachineEvent(HideBubbleState);
        }

        public void Character_4_Default()
        {
            _character_4.PostStateMachineEvent(DefaultState);
        }

        public void Character_4_Show()
        {
            _character_4.PostStateMachineEvent(ShowState);
        }

        public void Character_4_Hide()
        {
            _character_4.PostStateMachineEvent(HideState);
        }

        public void Character_4_ZoomIn()
        {
            _character_4.PostStateMachineEvent("zoom_in");
        }

        public void Character_4_ZoomOut()
        {
            _character_4.PostStateMachineEvent("zoom_out");
        }

        public void Character_4bubbleSpeech_Default()
        {
            _character_4bubbleSpeech.PostStateMachineEvent(DefaultState);
        }

        public void Character_4bubbleSpeech_ShowBubble()
        {
            _character_4bubbleSpeech.PostStateMachineEvent(ShowBubbleState);
        }

        public void Character_4bubbleSpeech_StaticBubble()
        {
            _character_4bubbleSpeech.PostStateMachineEvent(StaticBubbleState);
        }

        public void Character_4bubbleSpeech_HideBubble()
        {
            _character_4bubbleSpeech.PostStateMachineEvent(HideBubbleState);
        }

        public void Character_3_Default()
        {
            _character_3.PostStateMachineEvent(DefaultState);
        }

        public void Character_3_Show()
        {
            _character_3.PostStateMachineEvent(ShowState);
        }

        public void Character_3_Hide()
        {
            _character_3.PostStateMachineEvent(HideState);
        }

        public void Character_3_ZoomIn()
        {
            _character_3.PostStateMachineEvent("zoom_in");
        }

        public void Character_3_ZoomOut()
        {
            _character_3.PostStateMachineEvent("zoom_out");
        }

        public void Character_3bubbleSpeech_Default()
        {
            _character_3bubbleSpeech.PostStateMachineEvent(DefaultState);
        }

        public void Character_3bubbleSpeech_ShowBubble()
        {
            _character_3bubbleSpeech.PostStateMachineEvent(ShowBubbleState);
        }

        public void Character_3bubbleSpeech_StaticBubble()
        {
            _character_3bubbleSpeech.PostStateMachineEvent(StaticBubbleState);
        }

        public void Character_3bubbleSpeech_HideBubble()
        {
            _character_3bubbleSpeech.PostStateMachineEvent(HideBubbleState);
        }

        public void Character_2_Default()
        {
            _character_2.PostStateMachineEvent(DefaultState);
        }

        public void Character_2_Show()
        {
            _character_2.PostStateMachineEvent(ShowState);
        }

        public void Character_2_Hide()
        {
            _character_2.PostStateMachineEvent(HideState);
        }

        public void Character_2_ZoomIn()
        {
            _character_2.PostStateMachineEvent("zoom_in");
        }

        public void Character_2_ZoomOut()
        {
            _character_2.PostStateMachineEvent("zoom_out");
        }

        public void Character_2bubbleSpeech_Default()
        {
            _character_2bubbleSpeech.PostStateMachineEvent(DefaultState);
        }

        public void Character_2bubbleSpeech_ShowBubble()
        {
            _character_2bubbleSpeech.PostStateMachineEvent(ShowBubbleState);
        }

        public void Character_2bubbleSpeech_StaticBubble()
        {
            _character_2bubbleSpeech.PostStateMachineEvent(StaticBubbleState);
        }

        public void Character_2bubbleSpeech_HideBubble()
        {
            _character_2bubbleSpeech.PostStateMachineEvent(HideBubbleState);
        }

        /// <summary>
        /// Character_1 follows the same set of five slot events as slots 2 to 5: default, show,
        /// hide, zoom_in and zoom_out.
        /// </summary>
        public void Character_1_Default()
        {
            _character_1.PostStateMachineEvent(DefaultState);
        }

        public void Character_1_Show()
        {
            _character_1.PostStateMachineEvent(ShowState);
        }

        public void Character_1_Hide()
        {
            _character_1.PostStateMachineEvent(HideState);
        }

        public void Character_1_ZoomIn()
        {
            _character_1.PostStateMachineEvent("zoom_in");
        }

        public void Character_1_ZoomOut()
        {
            _character_1.PostStateMachineEvent("zoom_out");
        }

        public void Character_1bubbleSpeech_Default()
        {
            _character_1bubbleSpeech.PostStateMachineEvent(DefaultState);
        }

        public void Character_1bubbleSpeech_ShowBubble()
        {
            _character_1bubbleSpeech.PostStateMachineEvent(ShowBubbleState);
        }

        public void Character_1bubbleSpeech_StaticBubble()
        {
            _character_1bubbleSpeech.PostStateMachineEvent(StaticBubbleState);
        }

        public void Character_1bubbleSpeech_HideBubble()
        {
            _character_1bubbleSpeech.PostStateMachineEvent(HideBubbleState);
        }

        /// <summary>
        /// Posts the same events ShowSkipButton uses, but leaves BlockEvents and Hidden as they
        /// are.
        /// </summary>
        public void SkipBtn_Up()
        {
            _skipBtn.PostStateMachineEvent("up");
        }

        public void SkipBtn_Dis()
        {
            _skipBtn.PostStateMachineEvent("dis");
        }

        #endregion Methods

        /// <summary>
        /// Each lookup searches under a node found by an earlier line, so the parents (_cutScene,
        /// _bgContainer, the character slots and their bubbles) must stay assigned before their
        /// children.
        /// </summary>
        protected override void InitializeComponents()
        {

            _cutScene = _sceneObject.FindById<ControlNode>("cutScene");
            _touchScene = _cutScene.FindById<WidgetNode>("touchScene");
            _bgContainer = _cutScene.FindById<ControlNode>("bgContainer");
            _character_5 = _cutScene.FindById<ControlNode>("character_5");
            _character_4 = _cutScene.FindById<ControlNode>("character_4");
            _character_3 = _cutScene.FindById<ControlNode>("character_3");
            _character_2 = _cutScene.FindById<ControlNode>("character_2");
            _character_1 = _cutScene.FindById<ControlNode>("character_1");
            // The button's id is capitalised in the scene, unlike the other ids.
            _skipBtn = _cutScene.FindById<ButtonNode>("SkipBtn");
            _bgPlace1 = _bgContainer.FindById<ContainerNode>("bgPlace1");
            _bgPlace2 = _bgContainer.FindById<ContainerNode>("bgPlace2");
            _character_5bubbleSpeech = _character_5.FindById<ControlNode>(BubbleSpeechId);
            _character_4bubbleSpeech = _character_4.FindById<ControlNode>(BubbleSpeechId);
            _character_3bubbleSpeech = _character_3.FindById<ControlNode>(BubbleSpeechId);
            _character_2bubbleSpeech = _character_2.FindById<ControlNode>(BubbleSpeechId);
            _character_1bubbleSpeech = _character_1.FindById<ControlNode>(BubbleSpeechId);
            _character_5placeCharacter = _character_5.FindById<ContainerNode>(CharacterPlaceId);
            _character_4placeCharacter = _character_4.FindById<ContainerNode>(CharacterPlaceId);
            _character_3placeCharacter = _character_3.FindById<ContainerNode>(CharacterPlaceId);
            _character_2placeCharacter = _character_2.FindById<ContainerNode>(CharacterPlaceId);
            _character_1placeCharacter = _character_1.FindById<ContainerNode>(CharacterPlaceId);
            _character_5bubbleSpeechtxtSpeech = _character_5bubbleSpeech.FindById<MultilineBitmapTextNode>(SpeechTxtId);
            _character_4bubbleSpeechtxtSpeech = _character_4bubbleSpeech.FindById<MultilineBitmapTextNode>(SpeechTxtId);
            _character_3bubbleSpeechtxtSpeech = _character_3bubbleSpeech.FindById<MultilineBitmapTextNode>(SpeechTxtId);
            _character_2bubbleSpeechtxtSpeech = _character_2bubbleSpeech.FindById<MultilineBitmapTextNode>(SpeechTxtId);
            _character_1bubbleSpeechtxtSpeech = _character_1bubbleSpeech.FindById<MultilineBitmapTextNode>(SpeechTxtId);
            _character_5bubbleSpeechnameBannerPlace = _character_5bubbleSpeech.FindById<ContainerNode>(BannerPlaceId);
            _character_4bubbleSpeechnameBannerPlace = _character_4bubbleSpeech.FindById<ContainerNode>(BannerPlaceId);
            _character_3bubbleSpeechnameBannerPlace = _character_3bubbleSpeech.FindById<ContainerNode>(BannerPlaceId);
            _character_2bubbleSpeechnameBannerPlace = _character_2bubbleSpeech.FindById<ContainerNode>(BannerPlaceId);
            _character_1bubbleSpeechnameBannerPlace = _character_1bubbleSpeech.FindById<ContainerNode>(BannerPlaceId);
            // Runs after every field here is assigned, so anything the base step does with them
            // sees the resolved nodes.
            base.InitializeComponents();
        }

    }
}
