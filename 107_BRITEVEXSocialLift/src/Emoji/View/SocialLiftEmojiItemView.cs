/*
 * Scroll item view that shows one emoji image and forwards button clicks to its model. The table
 * calls SetData with a scroll item model. When the model has a stream, the old image node is
 * removed and a new ImageStreamNode is added under PlaceEmojiContainer. A click calls the model's
 * Clicked, which raises ItemClicked with the asset id. Scene nodes are looked up by id in
 * InitializeComponents, and the remaining public methods post named events to the scene's state
 * machines.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.Utils;
using BRITEVEX.SocialLift.Emoji.Contract;
using BRITEVEX.SocialLift.Emoji.Model;


namespace BRITEVEX.SocialLift.Emoji.View
{
    [SceneResourceAttribute("SocialLiftModule/FloorFeature/emoji/sceneEmojiItem.object", ScreenConstructor.Width766Height1024,
        SceneVersion.V3EngineScene)]
    public class SocialLiftEmojiItemView : ScrollItemNode,
        SF.Common.UI.ModelView.IDataView<SocialLiftEmojiScrollItemViewModel>
    {
        /// <summary>
        /// A property, so the logger is fetched from the log manager on every access.
        /// </summary>
        private XLog.Logger Log => XLog.LogManager.Default.GetLogger(nameof(SocialLiftEmojiItemView));

        public ControlNode _emojiContainer;
        public ControlNode _emojiScale;
        public ButtonNode _btn_emoji;
        public ControlNode _sound_click;
        public ContainerNode _placeEmojiContainer;

        public ControlNode EmojiContainer => _emojiContainer;

        private ImageStreamNode _emojiImageNode;
        private SocialLiftEmojiScrollItemViewModel _model;

        private bool streamAlreadySet;

        /// <summary>
        /// Subscribing here needs _btn_emoji to be set already, which relies on
        /// InitializeComponents having run inside the base constructor.
        /// </summary>
        public SocialLiftEmojiItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : 
            base(rootNode, contentManager)
        {
            _btn_emoji.Clicked += OnClicked;
        }

        /// <summary>
        /// _model is set only by SetData, so a click before any SetData call throws a
        /// NullReferenceException.
        /// </summary>
        private void OnClicked()
        {
            _model.Clicked();
        }

        /// <summary>
        /// The tag argument is not used.
        /// </summary>
        public void SetData(SocialLiftEmojiScrollItemViewModel model, int tag)
        {
            _model = model;

            if (model.ImageStream != null)
            {
                // Removes and destroys the previous image node first, so an item view reused for
                // another model does not keep two images.
                ClearImageNode();
                _emojiImageNode = new ImageStreamNode(_placeEmojiContainer.Game);
                _emojiImageNode.SetStream(model.ImageStream);
                _placeEmojiContainer.AddChild(_emojiImageNode);
            }
        }

        private void ClearImageNode()
        {
            // Does nothing when no image was added yet or the container was not found.
            if (_emojiImageNode != null && _placeEmojiContainer != null)
            {
                _placeEmojiContainer.RemoveChild(_emojiImageNode, ComponentRemoveMode.DisposeAndDestroy);
                _emojiImageNode = null;
            }
        }

        public override void Dispose()
        {
            _btn_emoji.Clicked -= OnClicked;

            base.Dispose();
        }

        /// <summary>
        /// Each of these methods posts one named event to the state machine of a scene node; the
        /// event names must match states defined in the scene file.
        /// </summary>
        public void EmojiScale_Default()
        {
            _emojiScale.PostStateMachineEvent("default");
        }

        public void EmojiScale_Push()
        {
            _emojiScale.PostStateMachineEvent("push");
        }

        public void Btn_emoji_Up()
        {
            _btn_emoji.PostStateMachineEvent("up");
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
        /// Lookup order matters: emojiScale, btn_emoji and sound_click are searched under
        /// emojiContainer, and PlaceEmojiContainer under emojiScale, so their parents must be found
        /// first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _emojiContainer = _sceneObject.FindById<ControlNode>("emojiContainer");
            _emojiScale = _emojiContainer.FindById<ControlNode>("emojiScale");
            _btn_emoji = _emojiContainer.FindById<ButtonNode>("btn_emoji");
            _sound_click = _emojiContainer.FindById<ControlNode>("sound_click");
            _placeEmojiContainer = _emojiScale.FindById<ContainerNode>("PlaceEmojiContainer");

            base.InitializeComponents();
        }
    }
}
