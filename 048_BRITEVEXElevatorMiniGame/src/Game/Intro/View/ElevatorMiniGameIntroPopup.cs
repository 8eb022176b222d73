/*
 * Defines the intro popup view for the elevator mini-game, loaded from a V3 scene resource.
 * InitializeComponents looks up the scene's nodes by id into public fields, and the constructor
 * then hooks the play and info buttons. The presenter calls ConfigurePopup first, which adds a web
 * image node for the background and an event filter, and only then SetCoinsPrize and
 * SetBackground. The popup raises PlayClicked and InfoClicked when its buttons are clicked. It
 * raises IntroLastScene when the scene posts "startOpenCurtainsAnimation", and OpenCurtains
 * answers that by starting the curtain animation. The AnimationControllers methods post named
 * events to the state machines of the three animated control nodes.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Navigation;
using Monosyne;


namespace BRITEVEX.ElevatorMiniGame.Game.Intro.View
{
    [SceneResource("MiniGame/Elevator/Popups/Intro/sceneIntroPopup.object", ScreenConstructor.SceneHack, ContentSystem.Scenes.SceneVersion.V3)]
    public class ElevatorMiniGameIntroPopup : PopupV3<Unit>, IElevatorMiniGameIntroPopup
    {
        #region private fields

        /// <summary>
        /// Handed to each background WebImageNode that ConfigurePopup creates, so that node can
        /// load its image from a URL.
        /// </summary>
        private readonly IWebImageLoader _webImageLoader;

        /// <summary>
        /// Created and attached in ConfigurePopup, then detached and cleared in OnDeinitialize. It
        /// is null before ConfigurePopup runs, so SetBackground called earlier would throw.
        /// </summary>
        private WebImageNode _bgImageNode;

        #endregion

        #region public fields

        /// <summary>
        /// This field and all the public node fields after it are assigned in InitializeComponents
        /// by looking up ids in the scene. Their nesting there mirrors the scene tree: popup holds
        /// the three animated control nodes, whose root containers hold the curtain and door
        /// containers.
        /// </summary>
        public ContainerNode _popup;

        public ContainerNode _bgPlaceholder;

        public BitmapTextNode _coinsReward;

        public ButtonNode _infoBtn;

        public ButtonNode _playBtn;

        public ControlNode _open_curtains;

        public ControlNode _intro_Screen;

        public ControlNode _intro_Screen_2;

        public ContainerNode _open_curtainsroot;

        public ContainerNode _intro_Screenroot;

        public ContainerNode _intro_Screen_2root;

        /// <summary>
        /// Collections are filled with FindAllById because the same id can appear on several nodes
        /// under one control; an id that is not found gives a collection that may be empty.
        /// </summary>
        public IReadOnlyCollection<TexturedSkinnerNode> _open_curtainsleft_close_curtains;

        public IReadOnlyCollection<TexturedMeshNode> _open_curtainsleft_open_curtains;

        public TexturedSkinnerNode _intro_Screenleft_close;

        public TexturedSkinnerNode _intro_Screen_2left_close;

        public TexturedMeshNode _intro_Screenwall_left;

        public TexturedMeshNode _intro_Screen_2wall_left;

        public IReadOnlyCollection<TexturedMeshNode> _intro_Screenhandle;

        public IReadOnlyCollection<TexturedMeshNode> _intro_Screen_2handle;

        public TexturedMeshNode _intro_Screenpart_door;

        public TexturedMeshNode _intro_Screen_2part_door;

        public ContainerNode _main_left;

        public ContainerNode _main_right;

        public ContainerNode _intro_Screenrootleft_door;

        public ContainerNode _intro_Screen_2rootleft_door;

        public ContainerNode _close_curtains11;

        public ContainerNode _close_curtains16;

        public ContainerNode _main_leftopen_curtains;

        public ContainerNode _close_curtains21;

        public ContainerNode _close_curtains36;

        public ContainerNode _open_curtains2;

        public ContainerNode _intro_Screenrootleft_doorclose_dooor2;

        public ContainerNode _intro_Screen_2rootleft_doorclose_dooor2;

        public ContainerNode _intro_Screenrootleft_doorclose_dooor;

        public ContainerNode _intro_Screen_2rootleft_doorclose_dooor;

        public ContainerNode _close_curtains6;

        public ContainerNode _close_curtains12;

        public ContainerNode _close_curtains17;

        public ContainerNode _close_curtains22;

        public ContainerNode _close_curtains32;

        public ContainerNode _close_curtains37;

        public ContainerNode _intro_Screenrootleft_doorclose_dooor2hendle;

        public ContainerNode _intro_Screen_2rootleft_doorclose_dooor2hendle;

        public ContainerNode _intro_Screenrootleft_doorclose_dooor2part_door;

        public ContainerNode _intro_Screen_2rootleft_doorclose_dooor2part_door;

        public ContainerNode _intro_Screenrootleft_doorclose_dooor2hendle2;

        public ContainerNode _intro_Screen_2rootleft_doorclose_dooor2hendle2;

        public ContainerNode _close_curtains;

        public ContainerNode _close_curtains7;

        public ContainerNode _close_curtains13;

        public ContainerNode _close_curtains18;

        public ContainerNode _close_curtains23;

        public ContainerNode _close_curtains28;

        public ContainerNode _close_curtains33;

        public ContainerNode _close_curtains38;

        public ContainerNode _close_curtains2;

        public ContainerNode _close_curtains8;

        public ContainerNode _close_curtains14;

        public ContainerNode _close_curtains19;

        public ContainerNode _close_curtains24;

        public ContainerNode _close_curtains29;

        public ContainerNode _close_curtains34;

        public ContainerNode _close_curtains39;

        public ContainerNode _close_curtains3;

        public ContainerNode _close_curtains9;

        public ContainerNode _close_curtains15;

        public ContainerNode _close_curtains20;

        public ContainerNode _close_curtains25;

        public ContainerNode _close_curtains30;

        public ContainerNode _close_curtains35;

        public ContainerNode _close_curtains40;

        public ContainerNode _close_curtains4;

        public ContainerNode _close_curtains10;

        public ContainerNode _close_curtains26;

        public ContainerNode _close_curtains31;

        public ContainerNode _close_curtains5;

        public ContainerNode _close_curtains27;
        #endregion

        #region events

        /// <summary>
        /// Each event starts with an empty handler, so the private raisers can invoke it without a
        /// null check even when nobody has subscribed.
        /// </summary>
        public event Action PlayClicked = () => { };

        public event Action InfoClicked = () => { };

        public event Action IntroLastScene = () => { };

        #endregion

        #region ctor

        // ReSharper disable once MemberCanBeMadeStatic.Local
        // ReSharper disable once SuggestBaseTypeForParameter
        public ElevatorMiniGameIntroPopup(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader) : base(node, contentManager)
        {
            // The buttons are used here, so InitializeComponents must already have found them when
            // this body runs; otherwise these subscriptions would throw.
            _webImageLoader = webImageLoader;

            _playBtn.Clicked += OnPlayBtnClicked;
            _infoBtn.Clicked += OnInfoBtnClicked;
        }

        #endregion

        #region IReactiveContentView

        protected override void OnDeinitialize()
        {
            // Button handlers are detached before base deinitialization, so a click during
            // teardown no longer raises PlayClicked or InfoClicked.
            _playBtn.Clicked -= OnPlayBtnClicked;
            _infoBtn.Clicked -= OnInfoBtnClicked;

            base.OnDeinitialize();

            // The background node is detached from its placeholder and dropped; a later
            // ConfigurePopup creates a fresh one rather than reusing it.
            _bgPlaceholder.RemoveChild(_bgImageNode);
            _bgImageNode = null;

        }

        /// <summary>
        /// The body is empty and does not call the base method, so the base back-button handling
        /// never runs for this popup.
        /// </summary>
        protected override void OnBackButton()
        {

        }
        #endregion

        #region public methods
        /// <summary>
        /// Must run before SetBackground and after InitializeComponents, because it creates the
        /// node that SetBackground writes to and reads _bgPlaceholder and _popup. Calling it twice
        /// would add a second image node and a second filter.
        /// </summary>
        public void ConfigurePopup()
        {
            _bgImageNode = new WebImageNode(Game, _webImageLoader);
            _bgImageNode.Id = "introImage";
            _bgPlaceholder.AddChild(_bgImageNode);

            // When the scene posts an event named "startOpenCurtainsAnimation" on the popup node,
            // the filter calls LastSceneEventRaised, which raises IntroLastScene. The presenter
            // answers that by calling OpenCurtains, so the scene's own event starts the curtain
            // animation.
            var eventFilter = new EventFilterByEventName("startOpenCurtainsAnimation", LastSceneEventRaised);
            _popup.EventFilters.Add(eventFilter);
        }

        public void SetBackground(string url)
        {
            // Setting the URL hands loading to the WebImageNode built with _webImageLoader.
            _bgImageNode.Url = url;
        }

        public void SetCoinsPrize(string value)
        {
            // The value is shown as given, with no formatting here; the caller passes the reward
            // as ready-made text.
            _coinsReward.TextRenderer.Text = value;
        }

        public void OpenCurtains()
        {
            // Posts "animation" to the Open_curtains state machine, which is the one animation
            // step this file starts by itself.
            Open_curtains_Animation();
        }
        #endregion

        private void OnInfoBtnClicked()
        {
            InfoClicked();
        }

        private void OnPlayBtnClicked()
        {
            PlayClicked();
        }

        private void LastSceneEventRaised()
        {
            IntroLastScene();
        }

        #region AnimationControllers
        #region public methods

        /// <summary>
        /// These controllers send a fixed event name to the state machine of one node. The node's
        /// scene state machine decides what each name such as "default", "animation" or
        /// "animation_repeat" does.
        /// </summary>
        public void InfoBtn_Up()
        {
            // Posting "up" on a button's state machine sets its visual state directly, without a
            // click being raised.
            _infoBtn.PostStateMachineEvent("up");
        }

        public void PlayBtn_Up()
        {
            _playBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Posting "default" on Open_curtains, and likewise on each intro screen below, returns
        /// that node's state machine to its "default" state.
        /// </summary>
        public void Open_curtains_Default()
        {
            _open_curtains.PostStateMachineEvent("default");
        }

        public void Open_curtains_Animation()
        {
            _open_curtains.PostStateMachineEvent("animation");
        }

        /// <summary>
        /// Posts "animation_repeat" rather than "animation" to the same curtains state machine.
        /// </summary>
        public void Open_curtains_AnimationRepeat()
        {
            _open_curtains.PostStateMachineEvent("animation_repeat");
        }

        /// <summary>
        /// The Intro_Screen and Intro_Screen_2 controllers mirror the Open_curtains set: each
        /// screen gets the same three event names.
        /// </summary>
        public void Intro_Screen_Default()
        {
            _intro_Screen.PostStateMachineEvent("default");
        }

        public void Intro_Screen_Animation()
        {
            _intro_Screen.PostStateMachineEvent("animation");
        }

        public void Intro_Screen_AnimationRepeat()
        {
            _intro_Screen.PostStateMachineEvent("animation_repeat");
        }

        public void Intro_Screen_2_Default()
        {
            _intro_Screen_2.PostStateMachineEvent("default");
        }

        public void Intro_Screen_2_Animation()
        {
            _intro_Screen_2.PostStateMachineEvent("animation");
        }

        public void Intro_Screen_2_AnimationRepeat()
        {
            _intro_Screen_2.PostStateMachineEvent("animation_repeat");
        }

        #endregion
        #endregion

        protected override void InitializeComponents()
        {
            // Lookups run from the outside in: each node is searched only inside a parent found on
            // an earlier line, so the order matters. Moving a line above its parent's lookup would
            // search a null node.
            _popup = _sceneObject.FindById<ContainerNode>("popup");
            _bgPlaceholder = _popup.FindById<ContainerNode>("bgPlaceholder");
            _coinsReward = _popup.FindById<BitmapTextNode>("coinsReward");
            _infoBtn = _popup.FindById<ButtonNode>("infoBtn");
            _playBtn = _popup.FindById<ButtonNode>("playBtn");
            _open_curtains = _popup.FindById<ControlNode>("Open_curtains");
            _intro_Screen = _popup.FindById<ControlNode>("Intro_Screen");
            _intro_Screen_2 = _popup.FindById<ControlNode>("Intro_Screen_2");
            // Each control node is searched for its own "root", so these three fields hold
            // different nodes even though they share one id.
            _open_curtainsroot = _open_curtains.FindById<ContainerNode>("root");
            _intro_Screenroot = _intro_Screen.FindById<ContainerNode>("root");
            _intro_Screen_2root = _intro_Screen_2.FindById<ContainerNode>("root");
            _open_curtainsleft_close_curtains = _open_curtains.FindAllById<TexturedSkinnerNode>("left_close_curtains");
            _open_curtainsleft_open_curtains = _open_curtains.FindAllById<TexturedMeshNode>("left_open_curtains");
            // Both intro screens use the same child ids, such as "left_close" and "wall_left".
            // Scoping each search to its own screen keeps the two results apart.
            _intro_Screenleft_close = _intro_Screen.FindById<TexturedSkinnerNode>("left_close");
            _intro_Screen_2left_close = _intro_Screen_2.FindById<TexturedSkinnerNode>("left_close");
            _intro_Screenwall_left = _intro_Screen.FindById<TexturedMeshNode>("wall_left");
            _intro_Screen_2wall_left = _intro_Screen_2.FindById<TexturedMeshNode>("wall_left");
            _intro_Screenhandle = _intro_Screen.FindAllById<TexturedMeshNode>("handle");
            _intro_Screen_2handle = _intro_Screen_2.FindAllById<TexturedMeshNode>("handle");
            _intro_Screenpart_door = _intro_Screen.FindById<TexturedMeshNode>("part_door");
            _intro_Screen_2part_door = _intro_Screen_2.FindById<TexturedMeshNode>("part_door");
            // The curtain containers branch from main_left and main_right into chains. Each
            // close_curtainsN is found inside the container assigned on an earlier line, down to
            // close_curtains5 and close_curtains27.
            _main_left = _open_curtainsroot.FindById<ContainerNode>("main_left");
            _main_right = _open_curtainsroot.FindById<ContainerNode>("main_right");
            _intro_Screenrootleft_door = _intro_Screenroot.FindById<ContainerNode>("left_door");
            _intro_Screen_2rootleft_door = _intro_Screen_2root.FindById<ContainerNode>("left_door");
            _close_curtains11 = _main_left.FindById<ContainerNode>("close_curtains11");
            _close_curtains16 = _main_left.FindById<ContainerNode>("close_curtains16");
            _main_leftopen_curtains = _main_left.FindById<ContainerNode>("open_curtains");
            _close_curtains21 = _main_right.FindById<ContainerNode>("close_curtains21");
            _close_curtains36 = _main_right.FindById<ContainerNode>("close_curtains36");
            _open_curtains2 = _main_right.FindById<ContainerNode>("open_curtains2");
            // Each intro screen's left_door holds close_dooor2 and close_dooor, and close_dooor2
            // in turn holds hendle, part_door and hendle2.
            _intro_Screenrootleft_doorclose_dooor2 = _intro_Screenrootleft_door.FindById<ContainerNode>("close_dooor2");
            _intro_Screen_2rootleft_doorclose_dooor2 = _intro_Screen_2rootleft_door.FindById<ContainerNode>("close_dooor2");
            _intro_Screenrootleft_doorclose_dooor = _intro_Screenrootleft_door.FindById<ContainerNode>("close_dooor");
            _intro_Screen_2rootleft_doorclose_dooor = _intro_Screen_2rootleft_door.FindById<ContainerNode>("close_dooor");
            _close_curtains6 = _close_curtains11.FindById<ContainerNode>("close_curtains6");
            _close_curtains12 = _close_curtains11.FindById<ContainerNode>("close_curtains12");
            _close_curtains17 = _close_curtains16.FindById<ContainerNode>("close_curtains17");
            _close_curtains22 = _close_curtains21.FindById<ContainerNode>("close_curtains22");
            _close_curtains32 = _close_curtains21.FindById<ContainerNode>("close_curtains32");
            _close_curtains37 = _close_curtains36.FindById<ContainerNode>("close_curtains37");
            _intro_Screenrootleft_doorclose_dooor2hendle = _intro_Screenrootleft_doorclose_dooor2.FindById<ContainerNode>("hendle");
            _intro_Screen_2rootleft_doorclose_dooor2hendle = _intro_Screen_2rootleft_doorclose_dooor2.FindById<ContainerNode>("hendle");
            _intro_Screenrootleft_doorclose_dooor2part_door = _intro_Screenrootleft_doorclose_dooor2.FindById<ContainerNode>("part_door");
            _intro_Screen_2rootleft_doorclose_dooor2part_door = _intro_Screen_2rootleft_doorclose_dooor2.FindById<ContainerNode>("part_door");
            _intro_Screenrootleft_doorclose_dooor2hendle2 = _intro_Screenrootleft_doorclose_dooor2.FindById<ContainerNode>("hendle2");
            _intro_Screen_2rootleft_doorclose_dooor2hendle2 = _intro_Screen_2rootleft_doorclose_dooor2.FindById<ContainerNode>("hendle2");
            _close_curtains = _close_curtains6.FindById<ContainerNode>("close_curtains");
            _close_curtains7 = _close_curtains6.FindById<ContainerNode>("close_curtains7");
            _close_curtains13 = _close_curtains12.FindById<ContainerNode>("close_curtains13");
            _close_curtains18 = _close_curtains17.FindById<ContainerNode>("close_curtains18");
            _close_curtains23 = _close_curtains22.FindById<ContainerNode>("close_curtains23");
            _close_curtains28 = _close_curtains22.FindById<ContainerNode>("close_curtains28");
            _close_curtains33 = _close_curtains32.FindById<ContainerNode>("close_curtains33");
            _close_curtains38 = _close_curtains37.FindById<ContainerNode>("close_curtains38");
            _close_curtains2 = _close_curtains.FindById<ContainerNode>("close_curtains2");
            _close_curtains8 = _close_curtains7.FindById<ContainerNode>("close_curtains8");
            _close_curtains14 = _close_curtains13.FindById<ContainerNode>("close_curtains14");
            _close_curtains19 = _close_curtains18.FindById<ContainerNode>("close_curtains19");
            _close_curtains24 = _close_curtains23.FindById<ContainerNode>("close_curtains24");
            _close_curtains29 = _close_curtains28.FindById<ContainerNode>("close_curtains29");
            _close_curtains34 = _close_curtains33.FindById<ContainerNode>("close_curtains34");
            _close_curtains39 = _close_curtains38.FindById<ContainerNode>("close_curtains39");
            _close_curtains3 = _close_curtains2.FindById<ContainerNode>("close_curtains3");
            _close_curtains9 = _close_curtains8.FindById<ContainerNode>("close_curtains9");
            _close_curtains15 = _close_curtains14.FindById<ContainerNode>("close_curtains15");
            _close_curtains20 = _close_curtains19.FindById<ContainerNode>("close_curtains20");
            _close_curtains25 = _close_curtains24.FindById<ContainerNode>("close_curtains25");
            _close_curtains30 = _close_curtains29.FindById<ContainerNode>("close_curtains30");
            _close_curtains35 = _close_curtains34.FindById<ContainerNode>("close_curtains35");
            _close_curtains40 = _close_curtains39.FindById<ContainerNode>("close_curtains40");
            _close_curtains4 = _close_curtains3.FindById<ContainerNode>("close_curtains4");
            _close_curtains10 = _close_curtains9.FindById<ContainerNode>("close_curtains10");
            _close_curtains26 = _close_curtains25.FindById<ContainerNode>("close_curtains26");
            _close_curtains31 = _close_curtains30.FindById<ContainerNode>("close_curtains31");
            _close_curtains5 = _close_curtains4.FindById<ContainerNode>("close_curtains5");
            _close_curtains27 = _close_curtains26.FindById<ContainerNode>("close_curtains27");
            // Base initialization runs only after every field above has been assigned.
            base.InitializeComponents();
        }

        private void RaiseLastScene()
        {
            LastSceneEventRaised();
        }
    }
}
