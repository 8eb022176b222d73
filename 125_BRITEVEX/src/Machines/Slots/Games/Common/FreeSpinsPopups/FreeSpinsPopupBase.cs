/*
 * Base popup for free-spins results. It drives the root node's state machine through the show,
 * hide and default states, fills the free-spin count texts, and reports a share result on close.
 * HidePopup waits for the hide state's enter action when the scene has one, and only then resets
 * to default and closes; otherwise it closes at once. Disposing also unloads the content
 * hierarchy.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using System;
	using System.Collections.Generic;
	using ContentSystem.Scenes;
	using Monosyne;
	using Monosyne.Content;
	using Monosyne.Events;
	using Monosyne.Ext;
	using Monosyne.Ext.Content;
	using Monosyne.Ext.Utils;
	using Monosyne.Fsm;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;
	using SF.Common.UI;
	using BRITEVEX.CommonViews.Contracts;
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Resources;
	using BRITEVEX.Machines.UI;

	public abstract class FreeSpinsPopupBase : PopupV3<SharingPopupResult> {
		protected readonly ControlNode RootControlNode;
		private readonly List<BitmapTextNode> _freespinTexts;

		protected FreeSpinsPopupBase(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
			// The scene root must be a ControlNode, or this cast throws InvalidCastException.
			RootControlNode = (ControlNode)_sceneObject;
			_freespinTexts = _sceneObject.FindAllById<BitmapTextNode>("txt_freeSpins");
		}

		public FreeSpinsPopupBase ShowPopup() {
			// Scenes without a show state are left unchanged.
			if (RootControlNode.StateMachine.FindStateById<BaseState>("show") != null) {
				RootControlNode.StateMachine.SendEvent(new ParamEvent<string>("show"));
			}
			return this;
		}

		public FreeSpinsPopupBase WithSpinsWin(string spinsWin) {
			_freespinTexts.ChangeText(spinsWin);
			return this;
		}

		public FreeSpinsPopupBase WithChangeStateNode(string nodeId, string stateId) {
			_sceneObject.BfSearch<ControlNode>(nodeId).StateMachine.SendEvent(new ParamEvent<string>(stateId));
			return this;
		}

		protected void OnDone(SharingPopupResult result) {
			RootControlNode.StateMachine.SendEvent(new ParamEvent<string>("default"));
			DoClose(result);
		}

		protected void HidePopup(SharingPopupResult result) {
			BaseState state = RootControlNode.StateMachine?.FindStateById<BaseState>("hide");
			if (state == null) {
				OnDone(result);
				return;
			}

			Action stateDone = null;
			// Unsubscribes inside the handler so OnDone runs only once for this hide.
			stateDone = () => {
				state.EnterAction.Done -= stateDone;
				OnDone(result);
			};

			// Subscribes before sending hide, so a completion raised during SendEvent is still
			// caught.
			state.EnterAction.Done += stateDone;

			RootControlNode.StateMachine.SendEvent(new ParamEvent<string>("hide"));
		}

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);

			if (disposing) {
				ContentManager.UnloadHierarchy();
			}
		}
	}
}
