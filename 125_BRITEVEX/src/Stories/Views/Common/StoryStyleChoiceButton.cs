/*
 * Wraps one character-look choice from the cut scene as a selectable button. The constructor
 * subscribes to touch events on the characterLook widget, and a touch-up raises Clicked with the
 * stored choice id and this button. SetChoiceId and SetContent fill in the id and the visual for
 * the look. Select and Deselect post selectLook or disableLook to the widget's state machine.
 */
using System;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ContentSystem.Scenes;
using SF.Common.UI;

namespace BRITEVEX.Stories.Views.Common
{
    [SceneResourcePathPattern("SlotoStories/Stories_{0}/CutScene/sceneCharacterLook.object")]
    [SceneResource("SlotoStories/Stories_0/CutScene/sceneCharacterLook.object", ScreenConstructor.Visual, SceneVersion.Version3)]
    public class StoryStyleChoiceButton : UIControlV3
    {
        #region Entities

        public WidgetNode _characterLook;
        public ColorCorrectionNode _placeForLook;
        
        #endregion

        private string _choiceId;

        #region .ctor

        public StoryStyleChoiceButton(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // Until SetChoiceId is called, a click reports the empty string as its id.
            _choiceId = string.Empty;
            _characterLook.TouchEvent += HandleTouch;
        }

        private void HandleTouch(WidgetNode node, AbstractTouchEvent e)
        {
            // Only touch-up events raise Clicked; every other touch event type is ignored.
            if (e is UpEvent)
            {
                Clicked(_choiceId, this);
            }
        }

        #endregion

        public void SetChoiceId(string choiceId)
        {
            _choiceId = choiceId;
        }
        
        public void SetContent(AbstractNode node)
        {
            // Earlier children are not removed, so calling this twice keeps both nodes under
            // placeForLook.
            _placeForLook.AddChild(node);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _characterLook.TouchEvent -= HandleTouch;
        }

        /// <summary>
        /// Starts with an empty handler, so HandleTouch can raise it without a null check.
        /// </summary>
        public event Action<string, StoryStyleChoiceButton> Clicked = (a, b) => { };

        public void Select()
        {
            CharacterLook_SelectLook();
        }

        public void Deselect()
        {
            CharacterLook_DisableLook();
        }

        public void CharacterLook_ShowLook()
        {
            _characterLook.PostStateMachineEvent("showLook");
        }

        public void CharacterLook_StaticLook()
        {
            _characterLook.PostStateMachineEvent("staticLook");
        }

        public void CharacterLook_SelectLook()
        {
            _characterLook.PostStateMachineEvent("selectLook");
        }

        public void CharacterLook_DisableLook()
        {
            _characterLook.PostStateMachineEvent("disableLook");
        }

        public void CharacterLook_EmptyLook()
        {
            _characterLook.PostStateMachineEvent("emptyLook");
        }

        protected override void InitializeComponents()
        {
            _characterLook = _sceneObject.FindById<WidgetNode>("characterLook");
            // placeForLook is searched inside characterLook, so characterLook must be found first.
            _placeForLook = _characterLook.FindById<ColorCorrectionNode>("placeForLook");
            base.InitializeComponents();
        }
    }
}
