/*
 * A tutorial view that takes its nodes from a scene object, puts two web image nodes into holders,
 * and turns close, video and swipe input into events for a presenter. Visual changes go through
 * named state machine events ("up", "disable", "on", "off", "showAsPopup", "showAsContent") posted
 * to single nodes. The video button is the exception and is toggled through Hidden. A row of eight
 * dots shows the current page. Two arrays map each dot index to its off or on action, so the
 * presenter can address dots by page number.
 */
using System;
using System.IO;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.Clans.Arena.Tutorial.View.Interface;

namespace BRITEVEX.Clans.Arena.Tutorial.View
{
    [SceneResource(@"Clans/Tutorial/sceneClanTutorial@.object")]
    public class ClanTutorialPopup : PopupV3<Unit>, IClanTutorialView
    {
        private readonly WebImageNode _backgroundImageNode;
        private readonly WebImageNode _contentImageNode;

        /// <summary>
        /// These public node fields are set by InitializeComponents. The constructor body
        /// dereferences several of them, so they must already be set when it runs.
        /// </summary>
        public ControlNode _tutorialContainer;
        public ContainerNode _backGroundHolder;
        public WidgetNode _contentHolder;
        public ButtonNode _arrowNextBtn;
        public LinearLayoutGroupNode _content;
        public ButtonNode _arrowBackBtn;
        public ButtonNode _videoBtn;
        public ButtonNode _closeBtn;
        /// <summary>
        /// Each dot is a pair: an outer layout element (_dotItemN) that can be hidden and dropped
        /// from the layout, and an inner node (_dotItemNdotItem) whose state machine switches
        /// between on and off.
        /// </summary>
        public BoundsLayoutElementNode _dotItem7;
        public BoundsLayoutElementNode _dotItem6;
        public BoundsLayoutElementNode _dotItem5;
        public BoundsLayoutElementNode _dotItem4;
        public BoundsLayoutElementNode _dotItem3;
        public BoundsLayoutElementNode _dotItem2;
        public BoundsLayoutElementNode _dotItem1;
        public BoundsLayoutElementNode _dotItem0;
        public ControlNode _dotItem7dotItem;
        public ControlNode _dotItem6dotItem;
        public ControlNode _dotItem5dotItem;
        public ControlNode _dotItem4dotItem;
        public ControlNode _dotItem3dotItem;
        public ControlNode _dotItem2dotItem;
        public ControlNode _dotItem1dotItem;
        public ControlNode _dotItem0dotItem;

        /// <summary>
        /// Each event starts with an empty delegate, so Invoke never meets a null delegate, even
        /// when nothing has subscribed.
        /// </summary>
        public event Action VideoButtonClicked = delegate { };
        public event Action<SwipeDirection> Swiped = delegate { };
        public event Action Disposing = delegate { };

        /// <summary>
        /// The web image nodes are created here and parented under the holders. The input handlers
        /// are wired here, and the dot action arrays are built in index order.
        /// </summary>
        public ClanTutorialPopup(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            _backgroundImageNode = new WebImageNode(Game, webImageLoader, preserveSizeOnStreamSet: true);
            _backGroundHolder.AddChild(_backgroundImageNode);

            _contentImageNode = new WebImageNode(Game, webImageLoader, preserveSizeOnStreamSet: true);
            _contentHolder.AddChild(_contentImageNode);
            // Swipes are detected only over the content holder, through its touch events.
            _contentHolder.TouchEvent += OnTouchEvent;

            // The popup's result type is Unit, so closing passes Unit.Nothing, which carries no
            // data.
            _closeBtn.Clicked += () => DoClose(Unit.Nothing);
            _videoBtn.Clicked += () => VideoButtonClicked.Invoke();

            // Position i in this array switches dot i off; the order must follow the dot
            // numbering, or SetActiveDot lights the wrong dot.
            _dotsOffAction = new Action[]
            {
                DotItem0dotItem_Off,
                DotItem1dotItem_Off,
                DotItem2dotItem_Off,
                DotItem3dotItem_Off,
                DotItem4dotItem_Off,
                DotItem5dotItem_Off,
                DotItem6dotItem_Off,
                DotItem7dotItem_Off
            };

            _dotsOnAction = new Action[]
            {
                DotItem0dotItem_On,
                DotItem1dotItem_On,
                DotItem2dotItem_On,
                DotItem3dotItem_On,
                DotItem4dotItem_On,
                DotItem5dotItem_On,
                DotItem6dotItem_On,
                DotItem7dotItem_On
            };
        }

        public void SetBackgroundImage(Stream stream)
        {
            _backgroundImageNode.Stream = stream;
        }

        public void SetContentImage(Stream stream)
        {
            _contentImageNode.Stream = stream;
        }

        /// <summary>
        /// These properties expose the arrow buttons so the presenter can hand them to its
        /// PaginatorComponent.
        /// </summary>
        public ButtonNode BackButton => _arrowBackBtn;

        public ButtonNode NextButton => _arrowNextBtn;

        /// <summary>
        /// These wrappers satisfy the view interface by forwarding to the state machine helpers
        /// further down.
        /// </summary>
        public void ArrowNextButtonUp()
        {
            ArrowNextBtn_Up();
        }

        public void ArrowNextButtonDisable()
        {
            ArrowNextBtn_Disable();
        }

        public void ArrowBackButtonUp()
        {
            ArrowBackBtn_Up();
        }

        public void ArrowBackButtonDisable()
        {
            ArrowBackBtn_Disable();
        }

        /// <summary>
        /// Choosing popup or content mode posts "showAsPopup" or "showAsContent" to the container's
        /// state machine.
        /// </summary>
        public void InitViewAsPopup()
        {
            TutorialContainer_ShowAsPopup();
        }

        public void InitViewAsContent()
        {
            TutorialContainer_ShowAsContent();
        }

        /// <summary>
        /// Unlike the arrows, the video button is shown and hidden through Hidden directly, not
        /// through state machine events.
        /// </summary>
        public void ShowVideoButton()
        {
            _videoBtn.Hidden = false;
        }

        public void HideVideoButton()
        {
            _videoBtn.Hidden = true;
        }

        /// <summary>
        /// Only SwipeEvent instances are forwarded and accepted. Any other touch event that reaches
        /// the holder is left unaccepted here.
        /// </summary>
        private void OnTouchEvent(WidgetNode widget, Monosyne.Events.AbstractTouchEvent e)
        {
            if (e is Monosyne.Input.SwipeEvent swipeEvent)
            {
                Swiped.Invoke(swipeEvent.Direction);
                e.Accept();
            }
        }

        /// <summary>
        /// Every read builds a new array of eight closures. Closure i sets dot i to Hidden and also
        /// sets Ignore on its layout element, so it is flagged for the layout as well as made
        /// invisible.
        /// </summary>
        public Action[] DotsHideAction =>
            new Action[] {
                () => { _dotItem0.Hidden = true;  _dotItem0.LayoutElement.Ignore = true; },
                () => { _dotItem1.Hidden = true;  _dotItem1.LayoutElement.Ignore = true; },
                () => { _dotItem2.Hidden = true;  _dotItem2.LayoutElement.Ignore = true; },
                () => { _dotItem3.Hidden = true;  _dotItem3.LayoutElement.Ignore = true; },
                () => { _dotItem4.Hidden = true;  _dotItem4.LayoutElement.Ignore = true; },
                () => { _dotItem5.Hidden = true;  _dotItem5.LayoutElement.Ignore = true; },
                () => { _dotItem6.Hidden = true;  _dotItem6.LayoutElement.Ignore = true; },
                () => { _dotItem7.Hidden = true;  _dotItem7.LayoutElement.Ignore = true; },
            };

        /// <summary>
        /// Every dot is switched off before the chosen one is switched on, so afterwards only that
        /// dot is on. For example, SetActiveDot(3) posts "off" to all eight dots and then "on" to
        /// dot 3. The index must be 0 to 7, or the array access throws IndexOutOfRangeException.
        /// </summary>
        public void SetActiveDot(int index)
        {
            _dotsOffAction.Each(action => action.Invoke());
            _dotsOnAction[index].Invoke();
        }

        /// <summary>
        /// Filled in the constructor from the DotItemN_Off methods, index 0 first.
        /// </summary>
        private readonly Action[] _dotsOffAction;

        /// <summary>
        /// Filled in the constructor from the DotItemN_On methods, index 0 first.
        /// </summary>
        private readonly Action[] _dotsOnAction;

        /// <summary>
        /// Disposing is raised only when disposing is true, and before base.Dispose runs, so
        /// subscribers react before the base class tears down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Disposing.Invoke();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper below posts one named event to a single node's state machine. The strings
        /// must agree with the event names that the scene defines.
        /// </summary>
        public void TutorialContainer_ShowAsPopup()
        {
            _tutorialContainer.PostStateMachineEvent("showAsPopup");
        }

        public void TutorialContainer_ShowAsContent()
        {
            _tutorialContainer.PostStateMachineEvent("showAsContent");
        }

        public void ArrowNextBtn_Up()
        {
            _arrowNextBtn.PostStateMachineEvent("up");
        }

        public void ArrowNextBtn_Disable()
        {
            _arrowNextBtn.PostStateMachineEvent("disable");
        }

        /// <summary>
        /// The dot helpers are listed from 7 down to 0, but callers reach them by index through
        /// _dotsOffAction and _dotsOnAction.
        /// </summary>
        public void DotItem7dotItem_Off()
        {
            _dotItem7dotItem.PostStateMachineEvent("off");
        }

        public void DotItem7dotItem_On()
        {
            _dotItem7dotItem.PostStateMachineEvent("on");
        }

        public void DotItem6dotItem_Off()
        {
            _dotItem6dotItem.PostStateMachineEvent("off");
        }

        public void DotItem6dotItem_On()
        {
            _dotItem6dotItem.PostStateMachineEvent("on");
        }

        public void DotItem5dotItem_Off()
        {
            _dotItem5dotItem.PostStateMachineEvent("off");
        }

        public void DotItem5dotItem_On()
        {
            _dotItem5dotItem.PostStateMachineEvent("on");
        }

        public void DotItem4dotItem_Off()
        {
            _dotItem4dotItem.PostStateMachineEvent("off");
        }

        public void DotItem4dotItem_On()
        {
            _dotItem4dotItem.PostStateMachineEvent("on");
        }

        public void DotItem3dotItem_Off()
        {
            _dotItem3dotItem.PostStateMachineEvent("off");
        }

        public void DotItem3dotItem_On()
        {
            _dotItem3dotItem.PostStateMachineEvent("on");
        }

        public void DotItem2dotItem_Off()
        {
            _dotItem2dotItem.PostStateMachineEvent("off");
        }

        public void DotItem2dotItem_On()
        {
            _dotItem2dotItem.PostStateMachineEvent("on");
        }

        public void DotItem1dotItem_Off()
        {
            _dotItem1dotItem.PostStateMachineEvent("off");
        }

        public void DotItem1dotItem_On()
        {
            _dotItem1dotItem.PostStateMachineEvent("on");
        }

        public void DotItem0dotItem_Off()
        {
            _dotItem0dotItem.PostStateMachineEvent("off");
        }

        public void DotItem0dotItem_On()
        {
            _dotItem0dotItem.PostStateMachineEvent("on");
        }

        public void ArrowBackBtn_Up()
        {
            _arrowBackBtn.PostStateMachineEvent("up");
        }

        public void ArrowBackBtn_Disable()
        {
            _arrowBackBtn.PostStateMachineEvent("disable");
        }

        public void VideoBtn_Up()
        {
            _videoBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Lookups go from the top down: the container first, then its children, then each dot's
        /// inner node. A parent must be resolved before its children are searched. Every inner dot
        /// node has the same id, "dotItem", and is told apart only by the parent it is found under.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tutorialContainer = _sceneObject.FindById<ControlNode>("tutorialContainer");
            _backGroundHolder = _tutorialContainer.FindById<ContainerNode>("backGroundHolder");
            _contentHolder = _tutorialContainer.FindById<WidgetNode>("contentHolder");
            _arrowNextBtn = _tutorialContainer.FindById<ButtonNode>("arrowNextBtn");
            _content = _tutorialContainer.FindById<LinearLayoutGroupNode>("content");
            _arrowBackBtn = _tutorialContainer.FindById<ButtonNode>("arrowBackBtn");
            _videoBtn = _tutorialContainer.FindById<ButtonNode>("videoBtn");
            _closeBtn = _tutorialContainer.FindById<ButtonNode>("closeBtn");
            _dotItem7 = _content.FindById<BoundsLayoutElementNode>("dotItem7");
            _dotItem6 = _content.FindById<BoundsLayoutElementNode>("dotItem6");
            _dotItem5 = _content.FindById<BoundsLayoutElementNode>("dotItem5");
            _dotItem4 = _content.FindById<BoundsLayoutElementNode>("dotItem4");
            _dotItem3 = _content.FindById<BoundsLayoutElementNode>("dotItem3");
            _dotItem2 = _content.FindById<BoundsLayoutElementNode>("dotItem2");
            _dotItem1 = _content.FindById<BoundsLayoutElementNode>("dotItem1");
            _dotItem0 = _content.FindById<BoundsLayoutElementNode>("dotItem0");
            _dotItem7dotItem = _dotItem7.FindById<ControlNode>("dotItem");
            _dotItem6dotItem = _dotItem6.FindById<ControlNode>("dotItem");
            _dotItem5dotItem = _dotItem5.FindById<ControlNode>("dotItem");
            _dotItem4dotItem = _dotItem4.FindById<ControlNode>("dotItem");
            _dotItem3dotItem = _dotItem3.FindById<ControlNode>("dotItem");
            _dotItem2dotItem = _dotItem2.FindById<ControlNode>("dotItem");
            _dotItem1dotItem = _dotItem1.FindById<ControlNode>("dotItem");
            _dotItem0dotItem = _dotItem0.FindById<ControlNode>("dotItem");
        
            base.InitializeComponents();
        }
    }
}
