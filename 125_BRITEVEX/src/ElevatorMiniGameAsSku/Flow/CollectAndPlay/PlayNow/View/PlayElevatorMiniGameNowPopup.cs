/*
 * Portrait popup view built from a scene resource. It finds its buttons and tooltip by id. It
 * closes with true when start is pressed, and with false for the close button, the back button or
 * disposal. The remaining public methods post named events to the state machines of the buttons
 * and the tooltip node.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.View
{
    [SceneResource("Elevator/Popups/PlayGameNow/scenePlayGameNowPopup.object", ScreenConstructor.Portrait, SceneVersion.Version2)]
    public class PlayElevatorMiniGameNowPopup : PopupV3<bool>
    {
        public ButtonNode _startBtn;
        public ControlNode _xBtnTooltip;
        public ButtonNode _closeBtn;

        public BitmapTextNode _startTxt;
        public MultilineBitmapTextNode _txtTooltip;

        public PlayElevatorMiniGameNowPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The buttons are used right after the base constructor, so InitializeComponents must
            // already have filled them by then.
            _startBtn.Clicked += () =>
            {
                DoClose(true);
            };
            _closeBtn.Clicked += () =>
            {
                DoClose(false);
            };
        }

        /// <summary>
        /// Back navigation gives the same false result as the close button.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Only a disposing call closes the popup, with false, before the base cleanup runs.
            if (disposing)
            {
                DoClose(false);
            }

            base.Dispose(disposing);
        }

        public void WithTutorialTooltip()
        {
            XBtnTooltip_ShowTooltip();
        }

        public void StartBtn_Up()
        {
            _startBtn.PostStateMachineEvent(@"up");
        }

        public void XBtnTooltip_Empty()
        {
            _xBtnTooltip.PostStateMachineEvent(@"empty");
        }

        public void XBtnTooltip_ShowTooltip()
        {
            _xBtnTooltip.PostStateMachineEvent(@"showTooltip");
        }

        public void XBtnTooltip_HideTooltip()
        {
            _xBtnTooltip.PostStateMachineEvent(@"hideTooltip");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent(@"up");
        }

        protected override void InitializeComponents()
        {
            _startBtn = _sceneObject.FindById<ButtonNode>(@"startBtn");
            _xBtnTooltip = _sceneObject.FindById<ControlNode>(@"xBtnTooltip");
            _closeBtn = _sceneObject.FindById<ButtonNode>(@"closeBtn");

            // These lookups search inside startBtn and xBtnTooltip, so those two nodes must be
            // found first.
            _startTxt = _startBtn.FindById<BitmapTextNode>(@"startTxt");
            _txtTooltip = _xBtnTooltip.FindById<MultilineBitmapTextNode>(@"txtTooltip");

            base.InitializeComponents();
        }
    }
}
