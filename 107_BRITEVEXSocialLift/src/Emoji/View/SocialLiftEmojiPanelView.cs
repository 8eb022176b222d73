/*
 * Emoji panel view loaded from a scene file: it exposes the nodes the presenter needs and turns
 * scene events into plain C# events. The panel button raises OpenPanelClicked. The presenter
 * answers with ShowPanel or HidePanel, which post show or hide to the emojiContainer state
 * machine. Disposing is raised while the view is disposed, before the button handler is removed.
 * The other public methods each post one named event to a scene node's state machine.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SocialLift.Emoji.Contract;
using BRITEVEX.Presenters.Presenter;


namespace BRITEVEX.SocialLift.Emoji.View
{
    /// <summary>
    /// Lists two scene files for this view, a floor variant and a slot variant; the single scene
    /// attribute below names only the floor file.
    /// </summary>
    [MultiSceneResource(SceneVersion.V3EngineScene,
        "SocialLiftModule/FloorFeature/emoji/sceneFloorEmoji@.object",
        "SocialLiftModule/FloorFeature/emoji/sceneSlotEmoji@.object")]
    [SceneResourceAttribute("SocialLiftModule/FloorFeature/emoji/sceneFloorEmoji@.object", ScreenConstructor.Width766Height1024,
        SceneVersion.V3EngineScene)]
    public class SocialLiftEmojiPanelView : UIControlV3, ISocialLiftEmojiPanelView,
        IPresenterView
    {
        /// <summary>
        /// These public fields are filled by InitializeComponents from the loaded scene, not by the
        /// constructor.
        /// </summary>
        public WidgetNode _emojiIgnoreObject;
        public ControlNode _emojiBg;
        public ControlNode _emojiContainer;
        public ControlNode _btn_object;
        public ControlNode _sound_slide;
        public ControlNode _sound_click;
        public WidgetNode _emojiList;
        public ButtonNode _emojiBtn;

        /// <summary>
        /// The view itself is the node that the presenter adds to the panel holder and that the
        /// touch hook treats as the panel area.
        /// </summary>
        public ControlNode Container => this;
        public WidgetNode EmojiViewList => _emojiList;
        public WidgetNode EmojiIgnoreObject => _emojiIgnoreObject;

        /// <summary>
        /// Both events start with empty handlers, so they can be invoked with no subscribers.
        /// </summary>
        public event Action OpenPanelClicked = () => { };
        public event Action Disposing = () => { };

        /// <summary>
        /// Subscribing here needs _emojiBtn to be set already, which relies on InitializeComponents
        /// having run inside the base constructor.
        /// </summary>
        public SocialLiftEmojiPanelView(ContainerNode rootNode, IHierarchicContentManager contentManager) : 
            base(rootNode, contentManager)
        {
            _emojiBtn.Clicked += OnClicked;
        }

        private void OnClicked()
        {
            OpenPanelClicked.Invoke();
        }

        /// <summary>
        /// Changes only the emojiContainer state; the background, button and sound nodes keep their
        /// current states.
        /// </summary>
        public void HidePanel()
        {
            EmojiContainer_Hide();
        }

        public void ShowPanel()
        {
            EmojiContainer_Show();
        }

        /// <summary>
        /// Disposing is raised and the button handler removed only on an explicit dispose, not when
        /// disposing is false; the base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing.Invoke();
                _emojiBtn.Clicked -= OnClicked;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each method from here on posts one named event to the state machine of a scene node; the
        /// event names must match states defined in the scene file.
        /// </summary>
        public void EmojiBg_Default()
        {
            _emojiBg.PostStateMachineEvent("default");
        }

        public void EmojiBg_Show()
        {
            _emojiBg.PostStateMachineEvent("show");
        }

        public void EmojiBg_Hide()
        {
            _emojiBg.PostStateMachineEvent("hide");
        }

        public void EmojiContainer_Default()
        {
            _emojiContainer.PostStateMachineEvent("default");
        }

        public void EmojiContainer_Static()
        {
            _emojiContainer.PostStateMachineEvent("static");
        }

        public void EmojiContainer_Show()
        {
            _emojiContainer.PostStateMachineEvent("show");
        }

        public void EmojiContainer_Hide()
        {
            _emojiContainer.PostStateMachineEvent("hide");
        }

        public void Btn_object_Default()
        {
            _btn_object.PostStateMachineEvent("default");
        }

        public void Btn_object_ShowPanel()
        {
            _btn_object.PostStateMachineEvent("show_panel");
        }

        public void Btn_object_HidePanel()
        {
            _btn_object.PostStateMachineEvent("hide_panel");
        }

        public void EmojiBtn_Up()
        {
            _emojiBtn.PostStateMachineEvent("up");
        }

        public void Sound_slide_Default()
        {
            _sound_slide.PostStateMachineEvent("default");
        }

        public void Sound_slide_Play()
        {
            _sound_slide.PostStateMachineEvent("play");
        }

        public void Sound_click_Default()
        {
            _sound_click.PostStateMachineEvent("default");
        }

        public void Sound_click_Play()
        {
            _sound_click.PostStateMachineEvent("play");
        }

        /// <summary>
        /// emojiList is searched under emojiContainer and emojiBtn under btn_object, so both
        /// parents must be found before them; the other nodes are found from the scene root.
        /// </summary>
        protected override void InitializeComponents()
        {
            _emojiIgnoreObject = _sceneObject.FindById<WidgetNode>("emojiIgnoreObject");
            _emojiBg = _sceneObject.FindById<ControlNode>("emojiBg");
            _emojiContainer = _sceneObject.FindById<ControlNode>("emojiContainer");
            _btn_object = _sceneObject.FindById<ControlNode>("btn_object");
            _sound_slide = _sceneObject.FindById<ControlNode>("sound_slide");
            _sound_click = _sceneObject.FindById<ControlNode>("sound_click");
            _emojiList = _emojiContainer.FindById<WidgetNode>("emojiList");
            _emojiBtn = _btn_object.FindById<ButtonNode>("emojiBtn");

            base.InitializeComponents();
        }
    }
}
