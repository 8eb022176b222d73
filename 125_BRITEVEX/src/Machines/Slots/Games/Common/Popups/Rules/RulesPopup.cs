/*
 * A rules popup that plays the "show" state of its first ControlNode when started. The
 * "btn_backToGame" button closes it through the "hide" state. When that state exists, the popup
 * closes with Unit.Nothing once the state's enter action is done. When there is no state machine
 * or no "hide" state, it closes at once.
 */
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.UI;
using SF.Common.UI;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;

namespace BRITEVEX.Machines.Slots.Games.Common.Popups.Rules
{
	[MachinesSceneResource]
    public class RulesPopup : PopupV3<Unit>, IStartable
    {
        private readonly ControlNode _controlNode;

        public RulesPopup(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // First() throws if the scene has no ControlNode, so the popup's scene must contain at
            // least one.
            _controlNode = _sceneObject.FindByType<ControlNode>().First();

            var btnCloseState = _sceneObject.FindById<ButtonNode>("btn_backToGame");
            // The close button is optional; without it the popup can only be closed by calling
            // ClosePopup.
            if (btnCloseState != null)
            {
                btnCloseState.Clicked += ClosePopup;
            }
        }

        public virtual void StartAnimation(IShowPopupEventInfo showPopupEventInfo)
        {
            this.StartAction(new ChangeStateAction("show", () => _controlNode.StateMachine, false));
        }

        protected void OnClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        protected virtual void ClosePopup()
        {
            // A null state machine, like a missing "hide" state, leads to an immediate close.
            var state = _controlNode.StateMachine?.FindStateById<Monosyne.Fsm.BaseState>("hide");
            if (state == null)
            {
                OnClosePopup();
                return;
            }
            // The handler is removed before it is added, so repeated closes keep a single
            // handler.
            state.EnterAction.Done -= OnClosePopup;
            state.EnterAction.Done += OnClosePopup;
            _controlNode.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>("hide"));
        }
    }
}
