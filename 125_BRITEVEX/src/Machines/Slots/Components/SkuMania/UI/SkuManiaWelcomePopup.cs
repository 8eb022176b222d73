/*
 * View for the SkuMania welcome popup scene. The constructor watches the popup's state machine and
 * raises Closed when it posts a "default" string event. The close button works only after
 * SubscribeCloseButton is called. A click posts "hide" and removes the handler, so each
 * subscription handles a single click. Hide posts the same event but returns a task.
 */
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Machines.Slots.Components.Infra;
using SF.Common.UI;
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.UI
{
    [SceneResource("SkuMania/Popups/Welcome/ScenePopUpWelcome@.object", ScreenConstructor.EmptyClosable, SceneVersion.V3)]
    public partial class SkuManiaWelcomePopup : UIControlV3
    {
        /// <summary>
        /// Starts as an empty delegate, so Closed() can be invoked safely with no subscribers.
        /// </summary>
        public event Action Closed = () => { };
        public ControlNode _popUp;
        public ContainerNode _background_holder;
        public ContainerNode _text_holder;
        public ButtonNode _btn_close;
        public SkuManiaWelcomePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _popUp.StateMachine.EventPosted += NotifyWelcomePopupClosed;
        }

        private void NotifyWelcomePopupClosed(Event e)
        {
            if (e is ParamEvent<string> paramEvent && paramEvent.Param == "default")
            {
                Closed();
            }
        }
        public Task Hide()
        {
            return _popUp.PostStateMachineEventAsync("hide");
        }
        /// <summary>
        /// Unhooks itself after the first click, so another click does nothing until
        /// SubscribeCloseButton is called again.
        /// </summary>
        public void HandleCloseButton()
        {
            PopUp_Hide();
            _btn_close.Clicked -= HandleCloseButton;
        }
        public void PlaceToBackgroundHolder(ImageStreamNode node)
        {
            _background_holder.AddChild(node);
        }
        public void PlaceToTextHolder(ImageStreamNode node)
        {
            _text_holder.AddChild(node);
        }
        public void SubscribeCloseButton()
        {
            _btn_close.Clicked += HandleCloseButton;
        }
    }
}
