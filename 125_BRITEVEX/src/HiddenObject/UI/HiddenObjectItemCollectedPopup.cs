/*
 * Shows a popup for a collected hidden-object item. SetItem places the given item view in the
 * _item container and switches the new-item indicator on or off. The popup closes itself when
 * either close button is clicked or when the Animation node raises its finish event.
 */
using SF.Common;
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Unity;

namespace BRITEVEX.HiddenObject.UI
{
    [SceneResource("HO/Popup/GotItem/scenePopupGotHOItem.object")]
    public class HiddenObjectItemCollectedPopup : PopupV3<Unit>
    {
        public ContainerNode _animation;
        public ContainerNode _item;
        public MultilineBitmapTextNode _title;
        public ControlNode _newItemIndication;
        public ButtonNode _closeBtn;
        public ButtonNode _bigCloseBtn;

        public HiddenObjectItemCollectedPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _bigCloseBtn.Clicked += Close;
            _closeBtn.Clicked += Close;
            // The event name is matched exactly as written, so it must stay equal to the name
            // raised by the scene's Animation node. A finished animation closes the popup without
            // any click.
            _animation.EventFilters.Add(new EventFilterByEventName("animaitonFinish", Close));
        }

        private void Close()
        {
            DoClose(Unit.Nothing);
        }

        public void SetItem(HiddenObjectMachineItemView itemView, bool isNew)
        {
            // Each call adds the view as a child without removing earlier ones, so calling SetItem
            // twice leaves both views in the container.
            _item.AddChild(itemView);
            if (isNew)
                NewItemIndication_On();
            else
                NewItemIndication_Off();
        }

        /// <summary>
        /// Left empty, so the back button does not close this popup.
        /// </summary>
        protected override void OnBackButton()
        {
            // nothing
        }

        #region Generated Methods

        public void NewItemIndication_On()
        {
            _newItemIndication.PostStateMachineEvent("on");
        }

        public void NewItemIndication_Off()
        {
            _newItemIndication.PostStateMachineEvent("off");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void BigCloseBtn_Up()
        {
            _bigCloseBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Every control is looked up inside the Animation node, so _animation must be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _animation = _sceneObject.FindById<ContainerNode>("Animation");
            _item = _animation.FindById<ContainerNode>("Item");
            _title = _animation.FindById<MultilineBitmapTextNode>("title");
            _newItemIndication = _animation.FindById<ControlNode>("NewItemIndication");
            _closeBtn = _animation.FindById<ButtonNode>("CloseBtn");
            _bigCloseBtn = _animation.FindById<ButtonNode>("BigCloseBtn");
            base.InitializeComponents();
        }

        #endregion Generated Methods
    }
}
