// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.Viper;
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using Monosyne.Ext;

namespace BRITEVEX.AceMachine.InfoScreen.View
{
    /// <summary>
    /// The info popup built from its scene. It shows one page sprite inside the text placeholder
    /// and lights one of four dots. Arrow clicks are raised as NextButtonClicked and
    /// PrevButtonClicked for the presenter to act on.
    /// </summary>
    [SceneResource("AceMachine/InfoPopUp/sceneInfoPopUp@.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class AceMachineInfoScreenView : PopupV3<Unit>, IAceMachineInfoScreenView
    {
        /// <summary>
        /// The on and off actions of dot1 to dot4 in that order, so list index i drives dot i+1;
        /// SetDotActive relies on this order.
        /// </summary>
        private readonly List<DotActionContainer> _dotActions;
        /// <summary>
        /// Created once in the constructor, added under the placeholder in OnInitialize and removed
        /// in OnDeinitialize, so SetPageInfoSprite only swaps its sprite sheet.
        /// </summary>
        private readonly SpriteFrameSheetReferenceNode _pageInfoNode;

        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check even when
        /// nothing has subscribed.
        /// </summary>
        public event Action NextButtonClicked = () => { };
        public event Action PrevButtonClicked = () => { };

        /// <summary>
        /// Assigned in InitializeComponents by id. Each dotN node is a container, and its
        /// dotNdotItem is that container's "dotItem" child, whose state machine shows on or off.
        /// </summary>
        public ControlNode _infoPopUp;
        public ControlNode _infoTxtPlaceHolder;
        public ControlNode _dotsCon;
        public ButtonNode _arrowR;
        public ButtonNode _arrowL;
        public ButtonNode _closeBtn;
        public ControlNode _dot3;
        public ControlNode _dot2;
        public ControlNode _dot1;
        public ControlNode _dot4;
        public ControlNode _dot3dotItem;
        public ControlNode _dot2dotItem;
        public ControlNode _dot1dotItem;
        public ControlNode _dot4dotItem;

        public AceMachineInfoScreenView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Hands the close button to the base popup's close handling; this view adds no close
            // logic of its own.
            HandleCloseButton(_closeBtn);

            _pageInfoNode = new SpriteFrameSheetReferenceNode(_sceneObject.Game);

            // Listed in dot order so that a page index equals the list index.
            _dotActions = new List<DotActionContainer>
            {
                new DotActionContainer(Dot1dotItem_On, Dot1dotItem_Off),
                new DotActionContainer(Dot2dotItem_On, Dot2dotItem_Off),
                new DotActionContainer(Dot3dotItem_On, Dot3dotItem_Off),
                new DotActionContainer(Dot4dotItem_On, Dot4dotItem_Off)
            };
        }

        /// <summary>
        /// False posts "disable" to the right arrow's state machine; true posts "up".
        /// </summary>
        public void SetEnableNextButton(bool enable)
        {
            if (!enable)
            {
                ArrowR_Disable();
                return;
            }

            ArrowR_Up();
        }

        public void SetEnablePrevButton(bool enable)
        {
            if (!enable)
            {
                ArrowL_Disable();
                return;
            }

            ArrowL_Up();
        }

        /// <summary>
        /// For index 0 to 3 exactly one dot is on; for example, index 1 turns dot2 on and dots 1, 3
        /// and 4 off. Any index outside that range turns every dot off.
        /// </summary>
        public void SetDotActive(int index)
        {
            for (var i = 0; i < _dotActions.Count; i++)
            {
                var dotAction = _dotActions[i];

                if (index != i)
                {
                    dotAction.SetOff();
                    continue;
                }

                dotAction.SetOn();
            }
        }

        public void SetPageInfoSprite(SpriteFrameSheet sprite)
        {
            _pageInfoNode.SetSpriteFrameSheet(sprite);
        }

        /// <summary>
        /// Arrow clicks are hooked up only while the view is initialized and are unhooked in
        /// OnDeinitialize, alongside attaching and detaching the page node.
        /// </summary>
        protected override void OnInitialize()
        {
            _infoTxtPlaceHolder.AddChild(_pageInfoNode);
            _arrowL.Clicked += ArrowLOnClicked;
            _arrowR.Clicked += ArrowROnClicked;
            
            base.OnInitialize();
        }

        protected override void OnDeinitialize()
        {
            _infoTxtPlaceHolder.RemoveChild(_pageInfoNode);
            _arrowL.Clicked -= ArrowLOnClicked;
            _arrowR.Clicked -= ArrowROnClicked;
            
            base.OnDeinitialize();
        }

        /// <summary>
        /// Forwards the right arrow as the Next event; the presenter decides whether the page
        /// changes. The left arrow maps to Prev below.
        /// </summary>
        private void ArrowROnClicked()
        {
            NextButtonClicked();
        }

        private void ArrowLOnClicked()
        {
            PrevButtonClicked();
        }

        /// <summary>
        /// Each helper from here on posts one named event to a node's state machine. Only the dot
        /// and arrow helpers are called by this class's own code.
        /// </summary>
        public void Dot3dotItem_Off()
        {
            _dot3dotItem.PostStateMachineEvent("off");
        }

        public void Dot3dotItem_On()
        {
            _dot3dotItem.PostStateMachineEvent("on");
        }

        public void Dot2dotItem_Off()
        {
            _dot2dotItem.PostStateMachineEvent("off");
        }

        public void Dot2dotItem_On()
        {
            _dot2dotItem.PostStateMachineEvent("on");
        }

        public void Dot1dotItem_Off()
        {
            _dot1dotItem.PostStateMachineEvent("off");
        }

        public void Dot1dotItem_On()
        {
            _dot1dotItem.PostStateMachineEvent("on");
        }

        public void Dot4dotItem_Off()
        {
            _dot4dotItem.PostStateMachineEvent("off");
        }

        public void Dot4dotItem_On()
        {
            _dot4dotItem.PostStateMachineEvent("on");
        }

        public void ArrowR_Up()
        {
            _arrowR.PostStateMachineEvent("up");
        }

        public void ArrowR_Disable()
        {
            _arrowR.PostStateMachineEvent("disable");
        }

        public void ArrowL_Up()
        {
            _arrowL.PostStateMachineEvent("up");
        }

        public void ArrowL_Disable()
        {
            _arrowL.PostStateMachineEvent("disable");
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

        /// <summary>
        /// Every dot's child has the same id "dotItem", so each one is searched within its own dot
        /// container rather than from the popup. The base method is called after all fields are
        /// assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _infoPopUp = _sceneObject.FindById<ControlNode>("infoPopUp");
            _infoTxtPlaceHolder = _infoPopUp.FindById<ControlNode>("infoTxtPlaceHolder");
            _dotsCon = _infoPopUp.FindById<ControlNode>("dotsCon");
            _arrowR = _infoPopUp.FindById<ButtonNode>("arrowR");
            _arrowL = _infoPopUp.FindById<ButtonNode>("arrowL");
            _closeBtn = _infoPopUp.FindById<ButtonNode>("closeBtn");
            _dot3 = _dotsCon.FindById<ControlNode>("dot3");
            _dot2 = _dotsCon.FindById<ControlNode>("dot2");
            _dot1 = _dotsCon.FindById<ControlNode>("dot1");
            _dot4 = _dotsCon.FindById<ControlNode>("dot4");
            _dot3dotItem = _dot3.FindById<ControlNode>("dotItem");
            _dot2dotItem = _dot2.FindById<ControlNode>("dotItem");
            _dot1dotItem = _dot1.FindById<ControlNode>("dotItem");
            _dot4dotItem = _dot4.FindById<ControlNode>("dotItem");
            base.InitializeComponents();
        }

        /// <summary>
        /// Pairs one dot's on and off actions, so SetDotActive can treat all four dots the same
        /// way.
        /// </summary>
        private class DotActionContainer
        {
            public readonly Action SetOn;
            public readonly Action SetOff;

            public DotActionContainer(Action setOn, Action setOff)
            {
                SetOn = setOn;
                SetOff = setOff;
            }
        }
    }
}
